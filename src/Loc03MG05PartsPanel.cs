/*
 * Swaps two parts by exchanging their sibling indices, and checks whether the children's names,
 * read in order, spell 12 down to 1.
 */
using UnityEngine;

public class Loc03MG05PartsPanel : MonoBehaviour
{
    public void ReplaceParts(Loc03MG05Part tempPart1, Loc03MG05Part tempPart2)
    {
        int index1 = tempPart1.transform.GetSiblingIndex();
        int index2 = tempPart2.transform.GetSiblingIndex();

        // Example: for parts at 1 and 4, moving the first to 4 shifts the second down to 3, and
        // moving the second to 1 leaves the first at 4, a full swap.
        tempPart1.transform.SetSiblingIndex(index2);
        tempPart2.transform.SetSiblingIndex(index1);

        tempPart1.ResetButton();
        tempPart2.ResetButton();
    }  

    public bool CheckSequence()
    {
        string sequence = "";
        for(int i = 0; i < transform.childCount; i++)
        {
            sequence += transform.GetChild(i).name;
        }

        if(sequence == "121110987654321")
        {
            return true;
        }
        else
        {
            Debug.Log(sequence);
        }

            return false;
    }
}
