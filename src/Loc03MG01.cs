/*
 * Handles a door keypad whose digits build a space-separated code in codeText. The code wins as
 * soon as it reads "0 9 4 2", so the check button never validates and only clears with the error
 * sound. Winning and skipping run the same steps apart from the counter: they update the quest,
 * light the button green, switch the door's listeners and mark game 1 done. After two seconds they
 * close the game and move the camera to location 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG01 : MonoBehaviour
{
    [Header("MG 1")]
    public Text codeText;
    public Button checkButton;

    private void Start()
    {
        SoundManager.Instance.PlayAudioFile("loc03_mg01_click_on");
        SoundManager.Instance.ChangeBackgroundMusic("loc03_mg01_ambient");
        checkButton.onClick.AddListener(delegate () { CheckCode(); });
    }

    public void DestroyMG()
    {
        Loc03MGManager.Instance.DestroyActiveMG();
    }

    public void EnterCode(int number)
    {
        // Counts space-separated tokens. An empty text splits into one token, so four digits are
        // accepted: "" becomes "0", then "0 9", then "0 9 4", then "0 9 4 2".
        if (codeText.text.Split(' ').Length < 4)
        {
            string tempText = codeText.text;
            tempText += " " + number;
            // Trim removes the leading space added to the first digit.
            codeText.text = tempText.Trim(' ');

            if (codeText.text == "0 9 4 2")
            {
                WinGame();
            }
        }
        else
        {
            // A fifth press finds four tokens, so it clears the entry and drops the digit it
            // carried.
            SoundManager.Instance.PlayAudioFile("loc03_mg01_error");
            codeText.text = "";
        }
    }

    public void CheckCode()
    {
        codeText.text = "";
        SoundManager.Instance.PlayAudioFile("loc03_mg01_error");

    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        Journal.Instance.ActionQuest("Q305", "mg_door", "");
        checkButton.interactable = false;
        Sprite greenLight = Resources.Load<Sprite>("MiniGames/Objects/Loc03/MG01/green");
        checkButton.GetComponent<Image>().overrideSprite = greenLight;
        SoundManager.Instance.PlayAudioFile("loc03_mg01_win");
        Loc03HouseDoor.Instance.ChangeButtonListeners();
        Loc03HouseDoor.Instance.HideMGPointer(true);
        Loc03MGManager.Instance.SetMGDoneStatus(1);
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();
        Journal.Instance.ActionQuest("Q305", "mg_door", "");
        checkButton.interactable = false;
        Sprite greenLight = Resources.Load<Sprite>("MiniGames/Objects/Loc03/MG01/green");
        checkButton.GetComponent<Image>().overrideSprite = greenLight;
        SoundManager.Instance.PlayAudioFile("loc03_mg01_win");
        Loc03HouseDoor.Instance.ChangeButtonListeners();
        Loc03HouseDoor.Instance.HideMGPointer(true);
        Loc03MGManager.Instance.SetMGDoneStatus(1);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        Loc03MGManager.Instance.DestroyActiveMG();
        Camera.main.GetComponent<Loc03Camera>().ChangeLocation(2);
    }
}
