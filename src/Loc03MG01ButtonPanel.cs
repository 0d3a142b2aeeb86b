/*
 * Turns each child button into a keypad digit equal to its child index. The first child sends 0,
 * so child order must match the digit labels.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loc03MG01ButtonPanel : MonoBehaviour
{
    public List<GameObject> buttons = new List<GameObject>();
    Loc03MG01 manager;

    private void Awake()
    {
        manager = transform.parent.GetComponent<Loc03MG01>();

        for (int i = 0; i < transform.childCount; i++)
        {
            buttons.Add(transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < buttons.Count; i++)
        {
            // Gives each listener its own copy of the index instead of the shared loop variable.
            int buttonNum = i;
            buttons[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate ()
            {
                SendNumber(buttonNum);
            });

        }
    }

    void SendNumber(int buttonNum)
    {
        Debug.Log(buttonNum);
        SoundManager.Instance.PlayAudioFile("loc03_mg01_click");
        manager.EnterCode(buttonNum);
    }
}
