/*
 * Runs a three-column combination lock. Each arrow button steps one column up or down, and after
 * every step the names the three columns show are joined and compared with a fixed code. A match,
 * or a call to Skip, marks game 5 done in Loc06MGManager, disables the arrows and closes the game
 * after two seconds; the close button closes it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG05 : MonoBehaviour
{
    public static Loc06MG05 Instance;

    [Header("MG 5")]
    public Button closeButton;
    public List<Button> buttons = new List<Button>();
    public Loc06MG05Column colomn1;
    public Loc06MG05Column colomn2;
    public Loc06MG05Column colomn3;

    public string currentNumber;

    private void Awake()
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

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc06_mg05_ambient");
        SoundManager.Instance.PlayAudioFile("loc06_mg05_click_on");

        closeButton.onClick.AddListener(delegate
        {
            DestroyMG();
        });

        for(int i = 0; i < buttons.Count; i++)
        {
            // Read into a per-iteration local so that each listener keeps its own button's name;
            // capturing i instead would see its final value, buttons.Count.
            string numberOfButton = buttons[i].name;

            buttons[i].onClick.AddListener(delegate 
            {
                NextNumber(numberOfButton);
            });
        }
    }

    public void NextNumber(string buttonName)
    {
        SoundManager.Instance.PlayAudioFile("loc06_mg05_click");

        // Button names must match these cases exactly; any other name only logs, and Check still
        // runs.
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
            case "Down 1":
                colomn1.Previous();
                break;
            case "Down 2":
                colomn2.Previous();
                break;
            case "Down 3":
                colomn3.Previous();
                break;
            default:
                Debug.Log("Error");
                break;
        }

        Check();
    }

    private void Check()
    {
        // This is string joining, not addition: columns showing 2, 7 and 4 give the string "274",
        // so column names must be single characters with no padding.
        string check = colomn1.GetCurrentNumber() + colomn2.GetCurrentNumber() + colomn3.GetCurrentNumber();

        // Public, so the latest combination shows in the inspector.
        currentNumber = check;

        if (check == "274")
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        BlockButtons();
        SoundManager.Instance.PlayAudioFile("loc06_mg05_win");
        Loc06MGManager.Instance.SetMGDoneStatus(5);

        StartCoroutine(Wait());
    }

    /// <summary>
    /// Same steps as WinGame, except that it counts a skip instead of a completion.
    /// </summary>
    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();
        BlockButtons();
        SoundManager.Instance.PlayAudioFile("loc06_mg05_win");
        Loc06MGManager.Instance.SetMGDoneStatus(5);

        StartCoroutine(Wait());
    }

    private void BlockButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].interactable = false;
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        Loc06MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc06MGManager.Instance.DestroyActiveMG();
    }
}
