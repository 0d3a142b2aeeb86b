/*
 * Mini-game 5 of Loc02 is held open while its skip timer runs. After 59 s the skip button is still
 * hidden, and 1.1 s later it shows. Pressing it completes the game, grants ACH_09 and counts one
 * skip in the stat. The button stays hidden while the won game lingers, and the game closes a
 * little after a second with the close_mg sound.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class C14SkipTests : GameTest
{
    [Fact]
    public void C14_Skip_TimerFillsWhileAMiniGameIsOpenThenSkipRunsItsSkipAndStaysHidden()
    {
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        L02Scene.EnterForMG5();
        GameObject skip = SkipMG.Instance.skipButton.gameObject;

        Loc02MGManager.Instance.LoadMG(5);
        Engine.RunSeconds(59f, 0.5f);
        Assert.False(skip.activeSelf);
        Engine.RunSeconds(1.1f);
        Assert.True(skip.activeSelf);

        SkipMG.Instance.skipButton.onClick.Invoke();
        // Pressing skip hides the button immediately, before the game closes.
        Assert.False(skip.activeSelf);
        Assert.True(ProfileManager.Instance.loc02States.mg05Done);
        Assert.Contains("ACH_09", AchievementManager.Instance.achievements);
        Assert.Equal(1, SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgSkipStatName));

        // The won game stays open for a second without its skip, then closes.
        Engine.RunSeconds(0.5f);
        Assert.False(skip.activeSelf);
        Assert.NotNull(Object.FindObjectOfType<Loc02MG05>());
        Engine.RunSeconds(0.6f);
        // Between 0.5 s and 1.1 s after the skip the game is destroyed, so FindObjectOfType finds
        // none.
        Assert.Null(Object.FindObjectOfType<Loc02MG05>());
        Assert.Contains("close_mg", SoundManager.Instance.effectsSource.played);
    }
}
