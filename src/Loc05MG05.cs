/*
 * Runs a four-column combination lock. Each Up or Down button advances or rewinds one
 * Loc05MG05Colomn. After every click, Check joins the names of the four shown numbers and wins on
 * "3210". WinGame and Skip both disable the buttons, hide the pointer and capsule on
 * Loc05TinyDancer, mark game 5 done and close after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc05MG05 : MonoBehaviour
{
    public static Loc05MG05 Instance;

    [Header("MG 5")]
    public Button closeButton;

    /// <summary>
    /// Each button's name is its dispatch key, so the names must be "Up n" or "Down n" with n from
    /// 1 to 4.
    /// </summary>
    public List<Button> buttons = new List<Button>();

    public Loc05MG05Colomn colomn1;
    public Loc05MG05Colomn colomn2;
    public Loc05MG05Colomn colomn3;
    public Loc05MG05Colomn colomn4;

    /// <summary>
    /// currentNumber holds the last string built by Check and is updated on every click.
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
        SoundManager.Instance.PlayAudioFile("loc05_mg05_click_on");

        SoundManager.Instance.ChangeBackgroundMusic("loc05_mg05_ambient");

        closeButton.onClick.AddListener(delegate { DestroyMG(); });

        for (int i = 0; i < buttons.Count; i++)
        {
            Debug.Log(buttons[i].name);

            // The name is copied into a loop-local variable so each delegate captures its own
            // button's name. It is read once here, so renaming a button later has no effect.
            string numberOfButton = buttons[i].name;


            buttons[i].onClick.AddListener(delegate { NextNumber(numberOfButton); });
        }
    }
    //////////////////////////////
    /// 
    public void DestroyMG()
    {
        Loc05MGManager.Instance.DestroyActiveMG();
    }


    /////////////////////

    public void NextNumber(string buttonName)
    {
        Debug.Log(buttonName);
        // A name with no matching case only logs "Error" and changes no column, but Check still
        // runs.
        switch (buttonName)
        {
            case "Up 1":
                {
                    colomn1.Next();
                    break;
                }
            case "Up 2":
                {
                    colomn2.Next();
                    break;
                }
            case "Up 3":
                {
                    colomn3.Next();
                    break;
                }
            case "Up 4":
                {
                    colomn4.Next();
                    break;
                }
            case "Down 1":
                {
                    colomn1.Previous();
                    break;
                }
            case "Down 2":
                {
                    colomn2.Previous();
                    break;
                }
            case "Down 3":
                {
                    colomn3.Previous();
                    break;
                }
            case "Down 4":
                {
                    colomn4.Previous();
                    break;
                }
            default:
                {
                    Debug.Log ("Error");
                    break;
                }
        }

        Check();
    }

    private void Check()
    {
        // Joins the names of the objects shown in columns 1 to 4 in order. Columns showing objects
        // named 3, 2, 1 and 0 give "3210".
        string collectedNumber = colomn1.GetCurrentNumber() + colomn2.GetCurrentNumber() + colomn3.GetCurrentNumber() + colomn4.GetCurrentNumber();

        currentNumber = collectedNumber;

        if (collectedNumber == "3210")
        {
            WinGame();
        }
    }


    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc05_mg05_win");

        GameManager.Instance.UpdateMGDoneCount();
        // Disabling every Up and Down button stops clicks during the 2-second wait from changing
        // the columns or calling WinGame again.
        BlockButtons();

        Loc05TinyDancer.Instance.ShowMGPointer(false);
        Loc05TinyDancer.Instance.ShowCapsule(false);

        Loc05MGManager.Instance.SetMGDoneStatus(5);

        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc05_mg05_win");

        // This is the only difference from WinGame: the skip counter is updated instead of the
        // done counter.
        GameManager.Instance.UpdateMGSkipCount();
        BlockButtons();

        Loc05TinyDancer.Instance.ShowMGPointer(false);
        Loc05TinyDancer.Instance.ShowCapsule(false);

        Loc05MGManager.Instance.SetMGDoneStatus(5);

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
        yield return new WaitForSeconds(2f);

        Loc05MGManager.Instance.DestroyActiveMG();
    }
}
