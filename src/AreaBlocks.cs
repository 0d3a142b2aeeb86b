/*
 * Singleton that holds named block objects and makes the block whose name matches the only hidden
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaBlocks : MonoBehaviour
{
    public static AreaBlocks Instance = null;

    public List<GameObject> blocks = new List<GameObject>();

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ActivateBlock(string nameOfBlock)
    {
        for (int i = 0; i < blocks.Count; i++)
        {
            // Names must match exactly. If no name matches, every block ends up active. If two
            // blocks share the matching name, both are hidden.
            if (blocks[i].name == nameOfBlock)
            {
                blocks[i].SetActive(false);
            }
            else
            {
                blocks[i].SetActive(true);
            }
        }
    }
}
