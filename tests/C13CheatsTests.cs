/*
 * With CheatManager switched on and left shift held, several keys act as cheats. L shows the
 * levels panel, and H in Loc02 asks for a hint, which fails. M fills mini-game 5's skip timer so
 * its skip button appears about a second later. N loads the next level through the Chapter scene,
 * leaving Loc03 as the saved scene.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class C13CheatsTests : GameTest
{
    [Fact]
    public void C13_Cheats_ShiftKeysShowLevelsGiveAHintFillTheSkipTimerAndLoadTheNextLevel()
    {
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        CheatManager.Instance.active = true; // an inspector field of the first scene's CheatManager
        GameObject levels = MainMenuManager.Instance.levelsPanel;
        levels.SetActive(false);
        // Shift stays held, so every later press is read with it.
        Input.HoldKey(KeyCode.LeftShift, true);
        Press(KeyCode.L);
        Assert.True(levels.activeSelf);

        L02Scene.EnterForMG5();
        Press(KeyCode.H);
        Assert.Contains("hint_fail", SoundManager.Instance.effectsSource.played);

        Loc02MGManager.Instance.LoadMG(5);
        Engine.Frame();
        Press(KeyCode.M);
        // M sets fillTime to at least 59, so a further 1.1 s is enough for the skip button to
        // show.
        Assert.True(SkipMG.Instance.fillTime >= 59f);
        Engine.RunSeconds(1.1f);
        Assert.True(SkipMG.Instance.skipButton.gameObject.activeSelf);

        Press(KeyCode.N);
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Chapter"));
        Assert.Equal("Loc03", ProfileManager.Instance.GetScene());
    }

    static void Press(KeyCode key)
    {
        Input.PressKey(key);
        Engine.Frame();
    }
}
