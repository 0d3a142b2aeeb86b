/*
 * Counts pieces that L1MG3Button reports as reaching or leaving their correct angle; when 22 are
 * aligned, WinGame plays sounds, marks mini-game 3 done, unlocks ACH_03, adds journal quests and
 * enables the follow-up objects. Skip does the same with the skip counter in place of the done
 * counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class L1MG3Manager : MonoBehaviour
{
    [Header("MG 3")]
    public int countRightPositions = 0;
    public Image honeyBucket;

    public GameObject parts;
    public GameObject partsBack;
    public float waitTime = 60;
    // Use this for initialization

    private void Start()
    {
        SoundManager.Instance.PlayAudioFile("loc01_mg03_click_on");
        SoundManager.Instance.ChangeBackgroundMusic("loc01_mg03_ambient");
    }

    public void IncrementCount()
    {
        countRightPositions++;

        // An equality test, so the win fires when the 22nd piece aligns and not on later
        // increments.
        if (countRightPositions == 22)
        {
            WinGame();
        }
    }
    public void DecrementCount()
    {
        countRightPositions--;
    }

    public void WinGame()
    {
        SoundManager.Instance.PlayAudioFile("loc01_mg03_win");

        GameManager.Instance.UpdateMGDoneCount();
        SkipMG.Instance.HideSkip(true);
        Journal.Instance.AddNewQuestByID("Q103");

        SoundManager.Instance.PlayAudioFile("loc01_repair_telescope");
        Loc01MGManager.Instance.SetMGDoneStatus(3);
        AchievementManager.Instance.UnlockAchievement("ACH_03");

        // Raycast blocking on the parts group's CanvasGroup is turned off once solved.
        parts.GetComponent<CanvasGroup>().blocksRaycasts = false;
        Loc01Telescope.Instance.ShowHoney();
        Journal.Instance.AddNewQuestByID("Q104");
        Loc01Tin.Instance.ActivateAllNutSlots();
    }

    public void Skip()
    {
        //MG3 Win
        SoundManager.Instance.PlayAudioFile("loc01_mg03_win");

        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();

        Journal.Instance.AddNewQuestByID("Q103");

        SoundManager.Instance.PlayAudioFile("loc01_repair_telescope");
        Loc01MGManager.Instance.SetMGDoneStatus(3);
        AchievementManager.Instance.UnlockAchievement("ACH_03");

        parts.GetComponent<CanvasGroup>().blocksRaycasts = false;
        Loc01Telescope.Instance.ShowHoney();
        Journal.Instance.AddNewQuestByID("Q104");
        Loc01Tin.Instance.ActivateAllNutSlots();

    }
    public void DestroyMG()
    {
        Loc01MGManager.Instance.DestroyActiveMG();
    }
}
