/*
 * Finds scene objects by name for the hint system: collectables for inventory targets and quest
 * objects for journal targets, taken from lists filled elsewhere. Both lookups compare only the
 * part of each name before the first space, skip null entries and return the first match or null.
 * A collectable must also not be taken yet.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocContentManager : MonoBehaviour
{
    public static LocContentManager Instance;

    public List<GameObject> collectables = new List<GameObject>();
    public List<GameObject> questObjects = new List<GameObject>();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    //inventory
    public GameObject GetCollectable(string collectableName)
    {
        Debug.Log("Search collectable: " + collectableName);
        if (collectableName != "") 
        {
            for (int i = 0; i < collectables.Count; i++)
            {
                if (collectables[i] != null)
                {
                    Debug.Log("i: " + collectables[i].name);
                    if (GetName(collectables[i].name) == collectableName)
                    {
                        if (collectables[i].GetComponent<CollectableItem>().taken == false) return collectables[i];
                    }
                }
            }
        }
        return null;
    }

    private string GetName(string itemName)
    {
        // Keeps the text before the first space, so a copy named "Nail (2)" matches "Nail"; a name
        // with no space comes back whole.
        return itemName.Split(' ')[0];
    }

    //journal
    public GameObject GetQuestObject(string questObjectName)
    {
        for (int i = 0; i < questObjects.Count; i++)
        {
            if (questObjects[i] != null)
            {
                Debug.Log(questObjects[i].name);
                if (GetName(questObjects[i].name) == questObjectName)
                {
                    return questObjects[i];
                }
            }
        }
        return null;
    }
}
