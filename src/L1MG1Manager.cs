/*
 * Tracks the wire-tile puzzle driven by L1MG1Button: a tile that reaches its correct angle asks
 * CheckState whether the tile before it is done, then calls SetState and IncrementCount.
 * buttonsSequence holds one flag per tile number, and Win fires when the count reaches 97. Win and
 * Skip apply the same game-wide effects, differing only in whether the done or the skip counter is
 * raised.
 */
using System.Collections.Generic;
using UnityEngine;


public class L1MG1Manager : MonoBehaviour
{
    [Header("MG 1")]
    public int countRightPositions;

    public List<GameObject> buttons = new List<GameObject>();
    public GameObject redLightImage;
    public GameObject greenLightImage;
    public float waitTime = 60;
    public bool[] buttonsSequence;
    // Use this for initialization

    void Start()
    {
        greenLightImage.SetActive(false);

        // 101 entries; CheckState reads entry number-1, so with entries 0 to 3 set, tiles named 1
        // to 4 can connect from the start.
        buttonsSequence = new bool[101];

        buttonsSequence[0] = true;
        buttonsSequence[1] = true;
        buttonsSequence[2] = true;
        buttonsSequence[3] = true;

        SoundManager.Instance.ChangeBackgroundMusic("loc01_mg03_ambient");
        SoundManager.Instance.PlayAudioFile("loc01_mg01_click_on");

        greenLightImage.SetActive(false);

        // Starting from 11, Win needs 86 IncrementCount calls.
        countRightPositions = 11;

    }

    public void DestroyMG()
    {
        Loc01MGManager.Instance.DestroyActiveMG();
    }

    public void IncrementCount()
    {
        countRightPositions++;

        // An equality test, so Win fires once as the count passes 97 on the way up.
        if (countRightPositions == 97)
        {
            Win();
        }
    }

    public void SetState(int number, bool state)
    {
        // These tiles also complete the tile after them: the button named number+1 gets a green
        // sprite and its flag is set, so the chain can pass it. Example: setting 8 also sets 9, so
        // CheckState(10) succeeds. number is put back before the last line so the tile's own flag
        // is set too.
        if (number == 8 || number == 20 || number == 35 || number == 39 || number == 60 || number == 68 || number == 70 || number == 75 || number == 78 || number == 91)
        {
            number++;
            for (int i = 0; i < buttons.Count; i++)
            {

                if (buttons[i].name == number.ToString())
                {
                    buttons[i].GetComponent<L1MG1SpecialButton>().ChangeSprite();
                }
            }
            buttonsSequence[number] = true;
            number--;
        }

        // Tile 48 does the same for tile 49 but with the other green sprite.
        if (number == 48)
        {
            number++;

            for (int i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].name == number.ToString())
                {
                    buttons[i].GetComponent<L1MG1SpecialButton>().Change49Sprite();
                }
            }
            buttonsSequence[number] = true;
            number--;
        }
        buttonsSequence[number] = true;
    }
    public bool CheckState(int number)
    {
        // Tile n is ready when tile n-1 is flagged, whether by SetState or by the entries preset
        // in Start.
        number--;
        if (buttonsSequence[number])
        {
            return true;
        }
        return false;
    }

    public void DecrementCount()
    {
        countRightPositions--;
    }

    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();

        SoundManager.Instance.PlayAudioFile("loc01_mg01_win");

        AreaAJar.Instance.ChangeColor();
        Loc01MGManager.Instance.SetMGDoneStatus(1);
        Inventory.Instance.RemoveItem("mg_switchboard");
        Journal.Instance.SetQuestDoneByID("Q106");
        Journal.Instance.SetQuestInvStatus("Q112");
        Journal.Instance.SetQuestInvStatus("Q116");
        Journal.Instance.SetQuestInvStatus("Q102");
        Journal.Instance.SetQuestInvStatus("Q117");
        Journal.Instance.AddNewQuestByID("Q102");
        Destroy(redLightImage.gameObject);
        greenLightImage.SetActive(true);

        Loc01Switchboard.Instance.ShowLamp01On();
        Loc01Cabin.Instance.OpenCabinDoor(true);


    }

    /// <summary>
    /// Same effects as Win, except that the skip counter is raised instead of the done counter.
    /// </summary>
    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();

        // MG1 Win
        SoundManager.Instance.PlayAudioFile("loc01_mg01_win");

        AreaAJar.Instance.ChangeColor();
        Loc01MGManager.Instance.SetMGDoneStatus(1);
        Inventory.Instance.RemoveItem("mg_switchboard");
        Journal.Instance.SetQuestDoneByID("Q106");
        Journal.Instance.SetQuestInvStatus("Q112");
        Journal.Instance.SetQuestInvStatus("Q116");
        Journal.Instance.SetQuestInvStatus("Q102");
        Journal.Instance.SetQuestInvStatus("Q117");
        Journal.Instance.AddNewQuestByID("Q102");
        Destroy(redLightImage.gameObject);
        greenLightImage.SetActive(true);
        Loc01Switchboard.Instance.ShowLamp01On();
        Loc01Cabin.Instance.OpenCabinDoor(true);
    }
}
