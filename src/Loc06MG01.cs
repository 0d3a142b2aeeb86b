/*
 * Runs a pouring puzzle with three slots whose child objects are the units being poured. Each of
 * six buttons calls Move with an ordered slot pair. Move transfers children until the source is
 * empty or the target reaches its capacity: slot 1 holds 3, slot 2 holds 8, slot 3 holds 5. Check
 * wins when slot 2 has 7 units. WinGame and Skip share WinChanges for the quest and river updates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG01 : MonoBehaviour
{
    public static Loc06MG01 Instance;

    [Header("MG 1")]

    public Button closeButton;

    /// <summary>
    /// The number of children under each slot is the puzzle state; capacity is enforced only by the
    /// limits in Move.
    /// </summary>
    public Transform slot1;
    public Transform slot2;
    public Transform slot3;

    /// <summary>
    /// One button per ordered pair, source first, each bound in Start to the matching Move string.
    /// </summary>
    public Button button1to2;
    public Button button1to3;
    public Button button2to1;
    public Button button2to3;
    public Button button3to1;
    public Button button3to2;

    public Button hintButton;

    /// <summary>
    /// Animator on this object, used only for the hint trigger.
    /// </summary>
    Animator anim;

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

    void Start()
    {
        anim = GetComponent<Animator>();

        SoundManager.Instance.ChangeBackgroundMusic("loc06_mg01_ambient");

        SoundManager.Instance.PlayAudioFile("loc06_mg01_click_on");

        closeButton.onClick.AddListener(delegate { DestroyMG(); });

        button1to2.onClick.AddListener(delegate { Move("1to2"); });
        button1to3.onClick.AddListener(delegate { Move("1to3"); });
        button2to1.onClick.AddListener(delegate { Move("2to1"); });
        button2to3.onClick.AddListener(delegate { Move("2to3"); });
        button3to1.onClick.AddListener(delegate { Move("3to1"); });
        button3to2.onClick.AddListener(delegate { Move("3to2"); });

        hintButton.onClick.AddListener(ShowHint);
    }

    private void ShowHint()
    {
        anim.SetTrigger("ShowHint");
    }

    private void Move(string value)
    {
        SoundManager.Instance.PlayAudioFile("loc06_mg01_click");

        // Counts are taken before any move, so each loop runs at most the source's original count.
        // Each move removes one child, so GetChild(0) stays valid for every pass.
        int count1 = slot1.childCount;
        int count2 = slot2.childCount;
        int count3 = slot3.childCount;

        if (value == "1to2")
        {
            // Moves one unit per pass and skips passes once the target is full. Example "1to3"
            // with 2 units in slot 1 and 4 in slot 3: the first pass moves one (slot 3 reaches 5),
            // the second is skipped, and slot 1 keeps 1.
            for (int i = 0; i < count1; i++)
            {
                if(slot2.childCount < 8)
                slot1.GetChild(0).SetParent(slot2);
            }
        }
        else if (value == "1to3")
        {
            for (int i = 0; i < count1; i++)
            {
                if (slot3.childCount < 5)
                    slot1.GetChild(0).SetParent(slot3);
            }
        }
        else if (value == "2to1")
        {
            for (int i = 0; i < count2; i++)
            {
                if (slot1.childCount < 3)
                    slot2.GetChild(0).SetParent(slot1);
            }
        }
        else if (value == "2to3")
        {
            for (int i = 0; i < count2; i++)
            {
                if (slot3.childCount < 5)
                    slot2.GetChild(0).SetParent(slot3);
            }
        }
        else if (value == "3to2")
        {
            for (int i = 0; i < count3; i++)
            {
                if (slot2.childCount < 8)
                    slot3.GetChild(0).SetParent(slot2);
            }
        }
        else if (value == "3to1")
        {
            for (int i = 0; i < count3; i++)
            {
                if(slot1.childCount < 3)
                    slot3.GetChild(0).SetParent(slot1);
            }
        }

        // Check runs after every button press, including one that moved nothing or used an
        // unmatched string.
        Check();
    }

    private void Check()
    {
        // Only slot 2 is tested; the other slots may hold anything when it reaches exactly 7.
        if(slot2.childCount == 7)
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc06_mg01_win");

        GameManager.Instance.UpdateMGDoneCount();
        BlockButtons();

        WinChanges();

        Loc06MGManager.Instance.SetMGDoneStatus(1);


        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc06_mg01_win");

        GameManager.Instance.UpdateMGSkipCount();
        BlockButtons();

        WinChanges();

        Loc06MGManager.Instance.SetMGDoneStatus(1);

        StartCoroutine(Wait());
    }


    /// <summary>
    /// Shared by WinGame and Skip so both leave the same state: quest Q611 added, the river slot
    /// renamed, its pointer hidden and the pump water shown.
    /// </summary>
    private void WinChanges()
    {
        Journal.Instance.AddNewQuestByID("Q611");

        Loc06River.Instance.RenameSlot();
        Loc06River.Instance.ShowMGPointer(false);
        Loc06River.Instance.ShowPumpWater(true);
    }

    /// <summary>
    /// Blocks the six pouring buttons, so moves in the two-second wait cannot win again.
    /// </summary>
    private void BlockButtons()
    {
        foreach (Button button in new[] { button1to2, button1to3, button2to1, button2to3, button3to1, button3to2 })
            button.interactable = false;
    }

    IEnumerator Wait()
    {
        // Closes through the location manager 2 seconds after a win or skip.
        yield return new WaitForSeconds(2f);

        Loc06MGManager.Instance.DestroyActiveMG();
    }

    //////////////////////////////
    public void DestroyMG()
    {
        Loc06MGManager.Instance.DestroyActiveMG();
    }
}
