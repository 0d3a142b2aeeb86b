/*
 * Collects button digits into a string and checks it after four presses against the current
 * expected combination. A match advances to the next of six combinations and reports the new count
 * to Loc02MG04; a mismatch plays the error sound. Either way the buttons and the sequence are
 * reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loc02MG04Panel : MonoBehaviour
{

    public List<GameObject> buttons = new List<GameObject>();
    string sequence = "";
    string[] combinations = new string[] { "1234", "4321", "1324", "1423", "2314", "2431" };
    int currentCombinationIndex;
    Loc02MG04 manager;

    private void Awake()
    {
        manager = transform.parent.GetComponent<Loc02MG04>();
    }

    public void WriteSequence(int i)
    {
        sequence += i.ToString();
       // Length counts characters, so each press adds exactly one only while buttonNumber is a
       // single digit.
       if (sequence.Length == 4)
        {
            CheckSequence();
        }
    }

    void CheckSequence()
    {
        // Example: presses 1, 2, 3, 4 give "1234", which matches combinations[0], so the index
        // becomes 1 and the manager receives 1. Once the index reaches 6, every four-digit entry
        // falls through to the error branch.
        if (currentCombinationIndex < combinations.Length && sequence == combinations[currentCombinationIndex])
        {
            ResetButtons();
            currentCombinationIndex++;
            sequence = "";
            manager.FinishCombination(currentCombinationIndex);
        }
        else
        {
            SoundManager.Instance.PlayAudioFile("loc02_mg05_error");
            ResetButtons();
            sequence = "";
        }
    }

    void ResetButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].GetComponent<Loc02MG04Button>().ResetButton();
        }
    }

}
