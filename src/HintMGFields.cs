/*
 * Runs a sliding-grid puzzle on a board of three rows of five fields, where the order of children
 * under fieldsHolder is the board and berry indices name target cells. Create resets every field
 * and berry, marks five random neutral fields and five random berries active, records the chosen
 * berry indices and runs CheckFields. HintMGMover buttons call MoveFields, which rotates one row
 * or column by reordering siblings and then runs CheckFields again. The puzzle is won, through
 * hintMG.WinGame, when each recorded berry index is the current position of a field that reports
 * active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintMGFields : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances destroy their own GameObject.
    /// </summary>
    public static HintMGFields Instance;

    /// <summary>
    /// Filled once in Awake in hierarchy order. Sibling moves do not update this list, so code that
    /// needs the current board reads fieldsHolder's children instead.
    /// </summary>
    List<GameObject> fields = new List<GameObject>();
    List<GameObject> berries = new List<GameObject>();
    /// <summary>
    /// Indices of the berries chosen in CreateBerries; CheckFields treats each one as a board
    /// position.
    /// </summary>
    List<int> numbersOfBerries = new List<int>();

    public HintMG hintMG;

    public GameObject fieldsHolder;
    public GameObject berriesHolder;

    /// <summary>
    /// Number of fields made active and of berries chosen; CheckFields needs exactly this many
    /// matches to win.
    /// </summary>
    int searchBerries = 5;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            // The return skips GetFields, so a duplicate never caches children.
            return;
        }
        GetFields();
    }

    /// <summary>
    /// Both holders must be assigned before Awake; the lists keep child order as of this call.
    /// </summary>
    void GetFields()
    {
        for (int i = 0; i < fieldsHolder.transform.childCount; i++)
        {
            fields.Add(fieldsHolder.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < berriesHolder.transform.childCount; i++)
        {
            berries.Add(berriesHolder.transform.GetChild(i).gameObject);
        }
    }
    void Start()
    {
        Create();
    }
    public void Create()
    {
        // Reset comes first so the neutral and non-active checks in the next two steps see a fresh
        // board, and CheckFields runs last against the new layout.
        ResetFields();
        CreateFields();
        CreateBerries();

        CheckFields();
    }
    void ResetFields()
    {
        numbersOfBerries.Clear();


        // Each field and berry gets its list index, which is its position at Awake time.
        for (int i = 0; i < fields.Count; i++)
        {
            fields[i].GetComponent<HintMGField>().Reset(i);
        }
        for (int i = 0; i < berries.Count; i++)
        {
            berries[i].GetComponent<HintMGBerrie>().Reset(i);
        }
    }
    void CreateFields()
    {
        // Picks random fields until one reports neutral, so five distinct fields become active;
        // after ResetFields the board needs at least five fields reporting neutral or the retry
        // loop never exits.
        for (int i = 0; i < searchBerries; i++)
        {
            bool check = false;
            while (!check)
            {
                int randField = Random.Range(0, fields.Count);
                if (fields[randField].GetComponent<HintMGField>().GetFieldType() == "neutral")
                {
                    fields[randField].GetComponent<HintMGField>().SetActiveType();
                    check = true;
                }
            }

        }
    }
    void CreateBerries()
    {
        for (int i = 0; i < searchBerries; i++)
        {
            bool check = false;
            while (!check)
            {
                // The int overload of Random.Range excludes its upper bound, so any berry child,
                // the last one included, can be picked here.
                int randBerry = Random.Range(0, berries.Count);
                // Berries already reporting active are passed over, so numbersOfBerries holds five
                // distinct indices.
                if (berriesHolder.transform.GetChild(randBerry).GetComponent<HintMGBerrie>().GetFieldType() != "active")
                {
                    berriesHolder.transform.GetChild(randBerry).GetComponent<HintMGBerrie>().SetActiveType();
                    numbersOfBerries.Add(randBerry);

                    check = true;
                }
            }
        }
    }

    /// <summary>
    /// Each recorded berry index is compared with every current field position, and only the field
    /// sitting at that exact position counts, and only if it reports active. Example: with index 3
    /// recorded and an active field at child 3 there is a match; after a Left move of the first row
    /// that field sits at child 2 and no longer matches.
    /// </summary>
    public void CheckFields()
    {
        int matchCount = 0;
        List<int> matchedBerries = new List<int>();

        for (int i = 0; i < numbersOfBerries.Count; i++)
        {
            for (int j = 0; j < fieldsHolder.transform.childCount; j++)
            {
                if (fieldsHolder.transform.GetChild(j).GetComponent<HintMGField>().GetFieldType() == "active" && numbersOfBerries[i] == j)
                {
                    matchedBerries.Add(numbersOfBerries[i]);
                    matchCount++;
                }
            }
        }

        // Five distinct indices can each match at most once, so the count reaches five only when
        // every one is covered.
        if (matchCount == searchBerries)
        {
            hintMG.WinGame();
        }
    }

    /// <summary>
    /// Rotates one column of the board by one cell: children at startField, startField+5 and
    /// startField+10 form the column, and each plays its Scale animation.
    /// </summary>
    void MoveFieldsUpDown(int startField, string orientation)
    {

        int[] columnIndices = new int[3];
        for (int i = 0; i < 3; i++)
        {
            columnIndices[i] = startField + 5 * i;
        }

        List<GameObject> columnFields = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            GameObject field = fieldsHolder.transform.GetChild(columnIndices[i]).gameObject;

            columnFields.Add(field);
            field.GetComponent<Animator>().SetTrigger("Scale");
        }

        // Traced for column 1 (children 1, 6, 11 holding A, B, C): A moves to 11, then B to 1,
        // then C to 6, leaving B, C, A in the column and every other child back in place. The
        // order matters because each SetSiblingIndex shifts the children between the old and new
        // positions.
        if (orientation == "Up")
        {
            columnFields[0].transform.SetSiblingIndex(columnIndices[2]);
            for (int i = 1; i < 3; i++)
            {
                columnFields[i].transform.SetSiblingIndex(columnIndices[i - 1]);
            }
        }
        else
        {
            // The reverse: for A, B, C at 1, 6, 11 the three moves end with C, A, B, so each field
            // drops one row and the bottom one wraps to the top.
            for (int i = 0; i < 2; i++)
            {
                columnFields[i].transform.SetSiblingIndex(columnIndices[i + 1]);
            }
            columnFields[2].transform.SetSiblingIndex(columnIndices[0]);
        }
    }
    /// <summary>
    /// Both ends are inclusive; start 5 and end 9 animate the whole second row.
    /// </summary>
    public void ScaleRowFields(int start, int end)
    {
        for (int i = start; i <= end; i++)
        {
            fieldsHolder.transform.GetChild(i).GetComponent<Animator>().SetTrigger("Scale");
        }
    }
    /// <summary>
    /// num 1 to 3 names a row for Left and Right and columns 0 to 2 for Up and Down; num 4 and 5
    /// name only columns 3 and 4, where any orientation other than Up moves down. Other num values
    /// move nothing but still re-check.
    /// </summary>
    public void MoveFields(int num, string orientation)
    {
        // Moves are ignored while hintMG.status is true.
        if (!hintMG.status)
        {
            if (num == 1)
            {
                if (orientation == "Left")
                {
                    // The first cell of the row goes to its end, shifting the other four one step
                    // left; Right does the opposite.
                    fieldsHolder.transform.GetChild(0).SetSiblingIndex(4);
                    ScaleRowFields(0, 4);
                }
                else if (orientation == "Right")
                {
                    fieldsHolder.transform.GetChild(4).SetSiblingIndex(0);
                    ScaleRowFields(0, 4);
                }
                else if (orientation == "Up")
                {
                    MoveFieldsUpDown(0, orientation);
                }
                else if (orientation == "Down")
                {
                    MoveFieldsUpDown(0, orientation);
                }
            }
            else if (num == 2)
            {
                if (orientation == "Left")
                {
                    fieldsHolder.transform.GetChild(5).SetSiblingIndex(9);
                    ScaleRowFields(5, 9);
                }
                else if (orientation == "Right")
                {
                    fieldsHolder.transform.GetChild(9).SetSiblingIndex(5);
                    ScaleRowFields(5, 9);
                }
                else if (orientation == "Up")
                {
                    MoveFieldsUpDown(1, orientation);
                }
                else if (orientation == "Down")
                {
                    MoveFieldsUpDown(1, orientation);
                }
            }
            else if (num == 3)
            {
                if (orientation == "Left")
                {
                    fieldsHolder.transform.GetChild(10).SetSiblingIndex(14);
                    ScaleRowFields(10, 14);
                }
                else if (orientation == "Right")
                {
                    fieldsHolder.transform.GetChild(14).SetSiblingIndex(10);
                    ScaleRowFields(10, 14);
                }
                else if (orientation == "Up")
                {
                    MoveFieldsUpDown(2, orientation);
                }
                else if (orientation == "Down")
                {
                    MoveFieldsUpDown(2, orientation);
                }
            }
            else if (num == 4)
            {
                if (orientation == "Up")
                {
                    MoveFieldsUpDown(3, orientation);
                }
                else
                {
                    MoveFieldsUpDown(3, orientation);
                }
            }
            else if (num == 5)
            {
                if (orientation == "Up")
                {
                    MoveFieldsUpDown(4, orientation);
                }
                else
                {
                    MoveFieldsUpDown(4, orientation);
                }
            }
            CheckFields();
        }
    }


}
