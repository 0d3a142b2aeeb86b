/*
 * Checks the pause panel in a location: Escape opens it under the HUD with timeScale 0, and Escape
 * or its close button closes it with timeScale back at 1. Its menu button drops the profile while
 * the tutorial is unfinished, and keeps the profile with scene Loc01 once loc01States.tutorial is
 * set.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class C05PauseTests : GameTest
{
    [Fact]
    public void C05_Pause_EscPausesAndResumesAndTheMenuButtonSavesOnlyAfterTheTutorial()
    {
        HudScene.Register();
        HudScene.NewGame();

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(HUD.Instance.transform, PausePanel.Instance.transform.parent);
        Assert.Equal(0f, Time.timeScale);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(PausePanel.Instance == null);
        Assert.Equal(1f, Time.timeScale);

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        PausePanel.Instance.UnPauseGame();   // its close button
        Engine.Frame();
        Assert.True(PausePanel.Instance == null);
        Assert.Equal(1f, Time.timeScale);

        // Tutorial unfinished: the profile is dropped, nothing saved.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        PausePanel.Instance.ToMainMenu();
        Assert.Contains("open_pause_panel", SoundManager.Instance.effectsSource.played);
        // A fresh location is entered so that the empty profile list is read after the dropped
        // run.
        HudScene.NewGame();
        Assert.Empty(ProfileManager.Instance.GetProfiles());

        ProfileManager.Instance.loc01States.tutorial = true;   // as Loc01Tutorial leaves it
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        PausePanel.Instance.ToMainMenu();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        // Time runs again in the menu even though the panel that stopped it was left through its
        // menu button.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Loc01", Assert.Single(ProfileManager.Instance.GetProfiles()).GetScene());
    }
}
