/*
 * Holds a 5x5 grid of icon buttons as the children of this object, read row by row: children 0–4
 * form row 1, 5–9 row 2, and so on up to 20–24. Icons are rearranged in two ways. ReplaceIcons
 * swaps a pressed icon with a neighbouring "Empty" icon, or with the single icon in the separate
 * emptySlot holder. MoveRow rotates one row by one step and then asks Loc03MG03 to check for a
 * win. CheckSequences reports a solved grid only when every row holds five icons of one type, and
 * since every position comes from sibling order, anything that reorders the children changes what
 * each row contains.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG03IconPanel : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; any later copy destroys its whole GameObject.
    /// </summary>
    public static Loc03MG03IconPanel Instance;

    /// <summary>
    /// Per-row results of the last CheckSequences call; they are overwritten on every call and only
    /// used for logging.
    /// </summary>
    private bool row1 = false;
    private bool row2 = false;
    private bool row3 = false;
    private bool row4 = false;
    private bool row5 = false;

    public GameObject emptySlot;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Returns true only when all five rows pass CheckRow; every row is checked on each call, even
    /// after one has failed.
    /// </summary>
    public bool CheckSequences()
    {
        row1 = CheckRow(0, 4);
        row2 = CheckRow(5, 9);
        row3 = CheckRow(10, 14);
        row4 = CheckRow(15, 19);
        row5 = CheckRow(20, 24);

        Debug.Log("Row 1 = " + row1);
        Debug.Log("Row 2 = " + row2);
        Debug.Log("Row 3 = " + row3);
        Debug.Log("Row 4 = " + row4);
        Debug.Log("Row 5 = " + row5);

        if(row1 && row2 && row3 && row4 && row5)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Compares each child with the next one, from start up to end, which gives four comparisons
    /// for a five-cell row. The row passes only if all four match, so all five types are equal.
    /// Example: types A,A,B,A,A give two matches and fail.
    /// </summary>
    private bool CheckRow(int start, int end)
    {
        int matchCount = 0;
        for(int i = start; i < end; i++)
        {
            if(transform.GetChild(i).GetComponent<Loc03MG03Button>().type == transform.GetChild(i + 1).GetComponent<Loc03MG03Button>().type)
            {
                matchCount++;
            }
        }
        
        if(matchCount == 4)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks for an "Empty" icon next to the pressed cell, trying the next sibling first, then the
    /// previous one, then the one five places later (the cell below), then five places earlier (the
    /// cell above); returns null when none is empty. Example: for index 7, if child 8 is not Empty
    /// but child 6 is, child 6 is returned. The bounds checks keep every lookup between 0 and
    /// childCount.
    /// </summary>
    private Loc03MG03Button GetEmptyIcon(int index)
    {
        Debug.Log("Get Empty Icon. Start Index = " + index);
        if((index + 1 == transform.childCount) || transform.GetChild(index + 1).GetComponent<Loc03MG03Button>().type != "Empty")
        {
            if((index - 1 != -1)  && transform.GetChild(index - 1).GetComponent<Loc03MG03Button>().type == "Empty")
            {
                Debug.Log(index - 1);
                return transform.GetChild(index - 1).GetComponent<Loc03MG03Button>();
            }
            else if((index + 5 < transform.childCount)  && transform.GetChild(index + 5).GetComponent<Loc03MG03Button>().type == "Empty")
            {
                Debug.Log(index + 5);
                return transform.GetChild(index + 5).GetComponent<Loc03MG03Button>();
            }
            else if((index - 5 >= 0)  && transform.GetChild(index - 5).GetComponent<Loc03MG03Button>().type == "Empty")
            {
                Debug.Log(index - 5);
                return transform.GetChild(index - 5).GetComponent<Loc03MG03Button>();
            }
        }
        else
        {
            Debug.Log(index + 1);
            return transform.GetChild(index + 1).GetComponent<Loc03MG03Button>();
        }
        return null;
    }

    /// <summary>
    /// The separate emptySlot holder links only to grid cell 2; an icon moves between them when the
    /// other side holds the "Empty" icon; otherwise the holder's icon stays and a grid icon moves
    /// within the grid.
    /// </summary>
    public void ReplaceIcons(Loc03MG03Button icon1)
    {
        Loc03MG03Button icon2 = null;
        int index2;
        
        // Holder-to-grid move: the holder icon is passed with index 0, its slot in the holder, so
        // it takes grid cell 2 while the grid's Empty icon moves into the holder.
        if(icon1.transform.parent == emptySlot.transform && transform.GetChild(2).GetComponent<Loc03MG03Button>().type == "Empty")
        {
            icon2 = transform.GetChild(2).GetComponent<Loc03MG03Button>();
            index2 = icon2.transform.GetSiblingIndex();
            ReplaceTwoIcons(icon1, icon2, 0, index2);
            return;
        }
        if(icon1.transform.parent == emptySlot.transform) return;

        int index1 = icon1.transform.GetSiblingIndex();

        
        if(index1 == 2 && emptySlot.transform.GetChild(0).GetComponent<Loc03MG03Button>().type == "Empty")
        {
            icon2 = emptySlot.transform.GetChild(0).GetComponent<Loc03MG03Button>();
            index2 = icon2.transform.GetSiblingIndex();
            ReplaceTwoIcons(icon1, icon2, index1, index2);
            return;
            
        }


        // Plain grid move; when no neighbour is empty the press has no effect.
        icon2 = GetEmptyIcon(index1);
        if(icon2 != null)
        {
            index2 = icon2.transform.GetSiblingIndex();
            ReplaceTwoIcons(icon1, icon2, index1, index2);
        }
    }

    /// <summary>
    /// Swaps two icons: each is reparented to the other's parent, snapped to that parent's origin,
    /// and then given the other's old sibling index, which the caller captured before anything
    /// moved. Example: for icons at 2 and 7 in the grid, moving icon1 to 7 shifts icon2 down to 6,
    /// and moving icon2 to 2 then leaves icon1 at 7, so the two end fully swapped.
    /// </summary>
    private void ReplaceTwoIcons(Loc03MG03Button icon1, Loc03MG03Button icon2, int index1, int index2)
    {
        Transform parent1 = icon1.transform.parent;
        Transform parent2 = icon2.transform.parent;

        // replace parents
        icon1.transform.SetParent(parent2);
        icon2.transform.SetParent(parent1);  

        // move to right cell
        icon1.transform.localPosition = new Vector3(0, 0, 0);
        icon2.transform.localPosition = new Vector3(0, 0, 0);

        icon1.transform.SetSiblingIndex(index2);
        icon2.transform.SetSiblingIndex(index1);
    }

    /// <summary>
    /// Rotates one row by one cell. "Left" moves the row's first child to its last slot, and any
    /// other orientation moves the last child to the first slot. Example: row 2 with "Left" moves
    /// child 5 to index 9, shifting children 6–9 down to 5–8. A rowNum outside 1–5 changes nothing.
    /// </summary>
    public void MoveRow(int rowNum, string orientation)
    {
        if(rowNum == 1)
        {
            if(orientation == "Left")
            {
                transform.GetChild(0).SetSiblingIndex(4);
            }
            else
            {
                transform.GetChild(4).SetSiblingIndex(0);
            }
        }
        else if(rowNum == 2)
        {
            if(orientation == "Left")
            {
                transform.GetChild(5).SetSiblingIndex(9);
            }
            else
            {
                transform.GetChild(9).SetSiblingIndex(5);
            }
        }
        else if(rowNum == 3)
        {
            if(orientation == "Left")
            {
                transform.GetChild(10).SetSiblingIndex(14);
            }
            else
            {
                transform.GetChild(14).SetSiblingIndex(10);
            }
        }
        else if(rowNum == 4)
        {
            if(orientation == "Left")
            {
                transform.GetChild(15).SetSiblingIndex(19);
            }
            else
            {
                transform.GetChild(19).SetSiblingIndex(15);
            }
        }
        else if(rowNum == 5)
        {
            if(orientation == "Left")
            {
                transform.GetChild(20).SetSiblingIndex(24);
            }
            else
            {
                transform.GetChild(24).SetSiblingIndex(20);
            }
        }
        // The win check runs after every row move, including one with an unknown rowNum.
        Loc03MG03.Instance.CheckWin();
    }
}
