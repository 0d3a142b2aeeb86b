/*
 * Wires the child buttons of the colour puzzle. Child 0 checks the answer, and every other child
 * steps one colour slot. The step's slot number and direction come from the Loc02MG05Button
 * values, read at click time.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loc02MG05Buttons : MonoBehaviour
{
    public List<GameObject> buttons = new List<GameObject>();
    public Loc02MG05ColorPanel colorPanel;
    Loc02MG05 manager;
    private void Awake()
    {
        manager = transform.parent.GetComponent<Loc02MG05>();

        for (int i = 0; i < transform.childCount; i++)
        {
            buttons.Add(transform.GetChild(i).gameObject);
        }

        // The check button must be the first child, because its index 0 is excluded from the
        // colour loop below.
        buttons[0].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate ()
        {
            CheckSequence();
        });

        for (int i = 1; i < buttons.Count; i++)
        {
            // Copies i so that each listener keeps its own index; the for-loop variable is shared,
            // so capturing i directly would give every listener the final count.
            int buttonNum = i;
            buttons[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate ()
            {
                ChangeColor(buttonNum);
            });

        }
    }

    void ChangeColor(int buttonNum)
    {
        Debug.Log(buttonNum);
        // Read on click, after each button's Start has parsed its name; reading them in Awake
        // would get the default zeros.
        int number = buttons[buttonNum].GetComponent<Loc02MG05Button>().number;
        int position = buttons[buttonNum].GetComponent<Loc02MG05Button>().position;
        SoundManager.Instance.PlayAudioFile("loc02_mg05_click");
        colorPanel.ChangeColor(number, position);
    }

    void CheckSequence()
    {
        if (colorPanel.CheckSequence())
        {
            SoundManager.Instance.PlayAudioFile("loc02_mg05_click");
            manager.Win();
        }
        else
        {
            SoundManager.Instance.PlayAudioFile("loc02_mg05_error");
        }
    }
}
