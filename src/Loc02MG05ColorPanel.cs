/*
 * Gathers its child colour slots and forwards each button press to one of them. The answer is
 * checked by joining the slots' one-based colour digits in child order and comparing the result
 * with "1234", the order RED, GREEN, BLUE, YELLOW. All slots start at "1", so the untouched panel
 * reads "1111".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG05ColorPanel : MonoBehaviour
{
    public List<GameObject> colors = new List<GameObject>();
    string rightSequence = "1234";
    private void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            colors.Add(transform.GetChild(i).gameObject);
        }
    }

    public void ChangeColor(int buttonNum, int position)
    {
        Debug.Log("Button #" + buttonNum + " Pos "+position);
        // The eight branches reduce to "slot buttonNum - 1, step direction position". Button
        // numbers outside 1 to 4, or positions other than 1 and 2, change nothing. Needs at least
        // four children, or colors[3] is out of range.
        if (buttonNum == 1 && position == 1)
        {
            colors[0].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 2 && position == 1)
        {
            colors[1].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 3 && position == 1)
        {
            colors[2].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 4 && position == 1)
        {
            colors[3].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 1 && position == 2)
        {
            colors[0].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 2 && position == 2)
        {
            colors[1].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 3 && position == 2)
        {
            colors[2].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
        else if (buttonNum == 4 && position == 2)
        {
            colors[3].GetComponent<Loc02MG05Color>().ChangeColor(position);
        }
    }

    public bool CheckSequence()
    {
        Debug.Log(GetSequence());

        if (rightSequence == GetSequence())
        {
            return true;
        }

        return false;
        
    }

    /// <summary>
    /// The string has one digit per child, so only a panel with exactly four slots can equal
    /// "1234".
    /// </summary>
    string GetSequence()
    {
        string sequence = "";

        for (int i = 0; i < colors.Count; i++)
        {
            sequence += colors[i].GetComponent<Loc02MG05Color>().GetCurrentColorNumber();
        }

        return sequence;
    }

}
