/*
 * Sets up the colour-dial puzzle screen and its close button. Win and Skip differ only in which
 * counter they update. Both unlock the same achievement and mark mini-game 5 done, which makes the
 * manager close it after a second. There is no "Wait" step as in mini-game 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG05 : MonoBehaviour
{
    [Header("MG 5")]
    public Button closeButton;

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc02_mg05_ambient");
        SoundManager.Instance.PlayAudioFile("loc02_mg05_click_on");
        closeButton.onClick.AddListener(delegate () { Loc02MGManager.Instance.DestroyActiveMG(); });
    }

    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        SoundManager.Instance.PlayAudioFile("loc02_mg05_win");
        AchievementManager.Instance.UnlockAchievement("ACH_09");
        Loc02MGManager.Instance.SetMGDoneStatus(5);
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc02_mg05_win");
        GameManager.Instance.UpdateMGSkipCount();
        AchievementManager.Instance.UnlockAchievement("ACH_09");
        Loc02MGManager.Instance.SetMGDoneStatus(5);
    }
}
