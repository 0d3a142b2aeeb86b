/*
 * Runs a four-digit keypad mini-game. Each press goes through EnterCode, which appends the digit
 * to codeText and wins on its own once the display reads "6 1 9 2"; a fifth digit replaces the
 * display with errorText instead. CheckCode is the confirm action, which either wins or shows
 * wrongCodeText. Winning ends in Win, which reports to GameManager and marks the game done on
 * Loc01MGManager; that manager then closes the game two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L1MG5Manager : MonoBehaviour
{
    public Text codeText;
    public GameObject errorText;
    public GameObject wrongCodeText;

    public Image redButton;

    /// <summary>
    /// Set once the correct code arrives through EnterCode; after that, EnterCode ignores every
    /// press.
    /// </summary>
    bool win;

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc01_mg05_ambient");
        SoundManager.Instance.PlayAudioFile("loc01_mg05_click_on");
    }

    public void EnterCode(int number)
    {
        if (!win)
        {
            // After an error or wrong-code message, the next digit hides the message and starts a
            // fresh entry rather than extending the old one.
            if (errorText.activeSelf || wrongCodeText.activeSelf)
            {
                errorText.SetActive(false);
                wrongCodeText.SetActive(false);
                codeText.gameObject.SetActive(true);
                codeText.text = "";
            }

            // Digits are kept space-separated. From an empty display the first press gives " 6",
            // which splits into two items. Then "6 1", "6 1 9" and "6 1 9 2" split into 2, 3 and 4
            // items, so a fifth digit is the first to reach 5.
            string concantedCode = codeText.text + " " + number;
            string[] splittedCode = concantedCode.Split(' ');

            // Trim removes the leading space left by the first press on an empty display.
            codeText.text = concantedCode.Trim(' ');

            // A fifth digit clears the entry and shows errorText, so the match check below sees an
            // empty string and sets the red sprite.
            if (splittedCode.Length == 5)
            {
                codeText.text = "";
                codeText.gameObject.SetActive(false);
                errorText.SetActive(true);
            }

            if (codeText.text == "6 1 9 2")
            {
                redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG05/green");
                redButton.GetComponent<Button>().interactable = false;
                win = true;
                SoundManager.Instance.PlayAudioFile("loc01_mg05__digits_right");
                StartCoroutine(WaitThenWin());
            }
            else
            {
                redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG05/red");
            }
        }
    }

    IEnumerator WaitThenWin()
    {
        SoundManager.Instance.PlayAudioFile("loc01_mg05_win");
        redButton.GetComponent<Button>().interactable = false;
        Loc01Computer.Instance.ShowSuccessMessage();
        Journal.Instance.ActionQuest("Q115", "mg_code", "");
        // The short pause lets the win sound and success message start before Win marks the game
        // done, which begins the two-second close.
        yield return new WaitForSeconds(.3f);
        Win();
    }

    public void CheckCode()
    {
        if (errorText.activeSelf)
        {
            errorText.SetActive(false);
        }

        // Confirms whatever is shown at the moment; a partial entry such as "6 1 9" goes to the
        // wrong-code branch.
        if (codeText.text == "6 1 9 2")
        {
            Win();

            redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG05/green");
            SoundManager.Instance.PlayAudioFile("loc01_mg05_digits_right");
        }
        else
        {
            redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG05/red");
            SoundManager.Instance.PlayAudioFile("loc01_mg05_digits_wrong");

            codeText.gameObject.SetActive(false);
            wrongCodeText.SetActive(true);
        }
    }

    void Win()
    {
        GameManager.Instance.UpdateMGDoneCount();
        // SetMGDoneStatus also starts the two-second timer in Loc01MGManager that destroys this
        // mini-game.
        Loc01MGManager.Instance.SetMGDoneStatus(5);
    }

    void Skip()
    {
        GameManager.Instance.UpdateMGSkipCount();
        Loc01MGManager.Instance.SetMGDoneStatus(5);
    }

    public void DestroyMG()
    {
        Loc01MGManager.Instance.DestroyActiveMG();
    }
}
