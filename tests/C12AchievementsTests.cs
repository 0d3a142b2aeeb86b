/*
 * One run unlocks three achievements in order. Replaying cutscene 8 with VarenjeHiddenAchievement
 * added lets ten presses of D unlock VARENJE. A new game in Loc01 then collects fifty berries,
 * unlocking ACH_02 and ACHIEVEMENT_5_7. The last one is saved as "Done", and both the
 * AchievementCounter and the Xbox Live count stat reach three.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C12AchievementsTests : GameTest
{
    [Fact]
    public void C12_Achievements_FinalSecretAndBerriesUnlockOnceSavedAndCounted()
    {
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        GameHost.Add<MenuCutsceneManager>().PlayCutscene(8);
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Cutscene"));
        GameHost.Add<VarenjeHiddenAchievement>();
        // Each D press gets its own frame so it is read as a separate press.
        for (int i = 0; i < 10; i++)
        {
            Input.PressKey(KeyCode.D);
            Engine.Frame();
        }
        Assert.Equal(new[] { "VARENJE" }, AchievementManager.Instance.achievements);

        // The replayed cutscene ends in the menu; an empty slot starts a new game.
        SceneManager.LoadScene("MainMenu");
        Assert.True(GameHost.RunUntil(() => SaveLoadPanel.Instance != null));
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        GameHost.Add<HintManager>();
        GameObject[] berries = new GameObject[50];
        for (int i = 0; i < 50; i++)
        {
            berries[i] = new GameObject("ci_berrie (" + i + ")");
            berries[i].AddComponent<Image>();
            berries[i].AddComponent<CollectableItem>();
        }
        // The frame lets the fifty new items initialise before they are clicked.
        Engine.Frame();
        foreach (GameObject berrie in berries) Engine.Click(berrie);

        Assert.Equal(50, ProfileManager.Instance.GetBerries());
        // The order shows VARENJE kept from the cutscene, followed by the two berry achievements.
        Assert.Equal(new[] { "VARENJE", "ACH_02", "ACHIEVEMENT_5_7" }, AchievementManager.Instance.achievements);
        Assert.Equal("Done", SaveManager.Instance.GetString("aACHIEVEMENT_5_7"));
        Assert.Equal(3, SaveManager.Instance.GetInt("AchievementCounter"));
        Assert.Equal(3, SaveManager.Instance.GetInt(XboxLiveManager.Instance.achievementsCountStatName));
    }
}
