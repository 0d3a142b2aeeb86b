/*
 * A four-column number lock minigame: each button steps one column's digit up or down, and after
 * every press the four columns' current names are joined and compared with a fixed code. Start
 * wires the close button, and wires each button by its GameObject name. NextNumber routes that
 * name to a column and then runs Check. A match, or Skip, marks the quests and minigame 6 as done
 * in Loc04MGManager, locks the buttons and closes the minigame after a two-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc04MG06 : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject.
    /// </summary>
    public static Loc04MG06 Instance;

    [Header("MG 6")]
    public Button closeButton;

    public Loc04MG06Colomn colomn1;
    public Loc04MG06Colomn colomn2;
    public Loc04MG06Colomn colomn3;
    public Loc04MG06Colomn colomn4;

    public List<Button> buttons = new List<Button>();

    /// <summary>
    /// Concatenation of the four column names as of the last press; it stays empty until the first
    /// press.
    /// </summary>
    public string currentNumber;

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
        SoundManager.Instance.PlayAudioFile("loc04_mg05_click_on");
        SoundManager.Instance.ChangeBackgroundMusic("loc04_mg05_ambient");

        closeButton.onClick.AddListener(delegate { DestroyMG(); });
        for (int i = 0; i < buttons.Count; i++)
        {
            // Copied into a per-iteration local so each listener keeps its own button name rather
            // than sharing the loop counter.
            string numberOfButton = buttons[i].name;
            buttons[i].onClick.AddListener(delegate
            {
                NextNumber(numberOfButton);
            });
        }
    }

    public void DestroyMG()
    {
        Loc04MGManager.Instance.DestroyActiveMG();
    }

    public void NextNumber(string buttonName)
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg06_click");
        // Button names must match these cases exactly, e.g. "Down 3" steps column 3 back; any
        // other name only logs, and Check still runs afterwards.
        switch (buttonName)
        {
            case "Up 1":
                colomn1.Next();
                break;
            case "Up 2":
                colomn2.Next();
                break;
            case "Up 3":
                colomn3.Next();
                break;
            case "Up 4":
                colomn4.Next();
                break;
            case "Down 1":
                colomn1.Previous();
                break;
            case "Down 2":
                colomn2.Previous();
                break;
            case "Down 3":
                colomn3.Previous();
                break;
            case "Down 4":
                colomn4.Previous();
                break;
            default:
                Debug.Log("Error");
                break;
        }
        Check();
    }

    void Check()
    {
        // Each column contributes its current object's name, so columns whose current names are
        // "7", "3", "8" and "9" give "7389" and win the game.
        currentNumber = colomn1.GetCurrentNumber() + colomn2.GetCurrentNumber() + colomn3.GetCurrentNumber() + colomn4.GetCurrentNumber();
        if (currentNumber == "7389")
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        // Locking the buttons stops further presses from re-running Check during the two-second
        // wait.
        BlockButtons();
        SoundManager.Instance.PlayAudioFile("loc04_mg06_win");
        Journal.Instance.SetQuestInvStatus("Q409");
        Journal.Instance.SetQuestInvStatus("Q411");
        Journal.Instance.SetQuestInvStatus("Q407");
        Loc04MGManager.Instance.SetMGDoneStatus(6);
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Same completion path as WinGame, except it counts a skip instead of a completion.
    /// </summary>
    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();
        BlockButtons();
        SoundManager.Instance.PlayAudioFile("loc04_mg06_win");
        Journal.Instance.SetQuestInvStatus("Q409");
        Journal.Instance.SetQuestInvStatus("Q411");
        Journal.Instance.SetQuestInvStatus("Q407");
        Loc04MGManager.Instance.SetMGDoneStatus(6);
        StartCoroutine(Wait());
    }

    void BlockButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].interactable = false;
        }
    }

    IEnumerator Wait()
    {
        // The minigame stays open for two seconds after the win sound starts, then the manager
        // destroys it.
        yield return new WaitForSeconds(2);
        Loc04MGManager.Instance.DestroyActiveMG();
    }

}
