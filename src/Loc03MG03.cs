/*
 * Coordinates the capsule-door icon puzzle. Each button press makes the icon panel replace icons
 * and is then checked for a solved state. The hint animation plays once at start and again from
 * the hint button. Winning and skipping share their steps apart from the counter: they destroy and
 * open the capsule doors, turn on the lights, add a quest and mark game 3 done. The game closes
 * after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG03 : MonoBehaviour
{
    public static Loc03MG03 Instance;
    Animator anim;



    public Button hint;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second copy removes itself so that Instance keeps pointing at the first one.
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc03_mg03_ambient");
        SoundManager.Instance.PlayAudioFile("loc03_mg03_click_on");
        anim = GetComponent<Animator>();
        anim.SetTrigger("ShowHint");
        hint.onClick.AddListener(ShowHint);
    }

    void ShowHint()
    {
        anim.SetTrigger("ShowHint");
    }

    public void PressButton(Loc03MG03Button tempButton)
    {
        Loc03MG03IconPanel.Instance.ReplaceIcons(tempButton);
        // The win is checked after every press, so a press that completes the panel's sequences
        // wins immediately.
        CheckWin();
    }

    public void CheckWin()
    {
        if (Loc03MG03IconPanel.Instance.CheckSequences())
        {
            WinGame();
        }
    }

    public void DestroyMG()
    {
        Loc03MGManager.Instance.DestroyActiveMG();
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        SoundManager.Instance.PlayAudioFile("loc03_mg03_win");
        Destroy(Loc03Capsule.Instance.capsuleDoor);
        Loc03Capsule.Instance.HideMGPointer(true);
        Loc03Capsule.Instance.OpenCapsuleDoors(true);
        Loc03Capsule.Instance.ChangeDoorLightsStatus(true);
        Journal.Instance.AddNewQuestByID("Q308");
        Loc03MGManager.Instance.SetMGDoneStatus(3);
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc03_mg03_win");
        GameManager.Instance.UpdateMGSkipCount();
        Destroy(Loc03Capsule.Instance.capsuleDoor);
        Loc03Capsule.Instance.HideMGPointer(true);
        Loc03Capsule.Instance.OpenCapsuleDoors(true);
        Loc03Capsule.Instance.ChangeDoorLightsStatus(true);
        Journal.Instance.AddNewQuestByID("Q308");
        Loc03MGManager.Instance.SetMGDoneStatus(3);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        Loc03MGManager.Instance.DestroyActiveMG();
    }
}
