/*
 * Plays one new game, changes its progress, options and an achievement, quits, then boots again to
 * see all of it restored. Before the second boot the save file is moved into a Data subfolder, so
 * the run also checks that a save found there is moved back to the save folder. The options are
 * set through the pause panel's controls, whose setters raise their change events, not on the
 * managers directly.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C03SavesTests : GameTest
{
    [Fact]
    public void C03_Saves_ProgressSettingsAndAchievementsComeBackOnTheNextRun()
    {
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        MainMenuManager.Instance.SetTutorialDone();
        MainMenuManager.Instance.EnableDarkMode(true);
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));

        ProfileManager.Instance.SaveString("Q101", "done");
        ProfileManager.Instance.AddPercents();
        ProfileManager.Instance.AddBerrie();
        ProfileManager.Instance.loc02States.Q206Counter = 3;
        AchievementManager.Instance.UnlockAchievement("ACH_01");
        PausePanel pause = GameHost.Add<PausePanel>();
        Engine.Frame();
        // Slider.value clamps to minValue..maxValue and raises onValueChanged only on a change, so
        // 0.25 and 0.5 each fire once.
        pause.musicSlider.value = 0.25f;
        pause.effectsSlider.value = 0.5f;
        // Negating the current state guarantees a change and so one onValueChanged. The later
        // check expects showMain false, which means the toggle started on.
        pause.cursorToggle.isOn = !pause.cursorToggle.isOn;
        pause.nextResolution.onClick.Invoke();
        pause.ToMainMenu();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        // The quit message is sent by hand so that the save file exists before it is moved below.
        Engine.SendMessageToAll("OnApplicationQuit");

        // The next run finds the save in the old place (the data folder) and moves it back.
        string save = Path.Combine(saveFolder, "_saveData.gd"), old = Path.Combine(saveFolder, "Data", "_saveData.gd");
        Directory.CreateDirectory(Path.GetDirectoryName(old));
        File.Move(save, old);
        GameHost.Boot(saveFolder);
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Assert.True(File.Exists(save) && !File.Exists(old));
        Assert.Equal(0.25f, SoundManager.Instance.musicVolume);
        Assert.Equal(0.5f, SoundManager.Instance.effectsVolume);
        Assert.False(CursorManager.Instance.showMain);
        Assert.Contains("ACH_01", AchievementManager.Instance.achievements);

        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        SaveLoadSlot slot = SaveLoadPanel.Instance.slots[0];
        Assert.Equal("1%", slot.header.text);
        // A slot time equal to DateTime's default text would mean no save time came back.
        Assert.NotEqual(default(System.DateTime).ToString(), slot.time.text);
        slot.GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        ProfileManager profile = ProfileManager.Instance;
        Assert.Equal("done", profile.GetString("Q101"));
        Assert.True(profile.loc01States.tutorial && profile.GetDarkMode());
        Assert.Equal(1, profile.GetBerries());
        Assert.Equal(3, profile.loc02States.Q206Counter);
        GameHost.Add<PausePanel>();
        Engine.Frame();
        // The width is the one left by the single nextResolution press above, applied once a pause
        // panel has run a frame.
        Assert.Equal(1600, Screen.width);
    }
}
