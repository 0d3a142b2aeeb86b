using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class C01StartTests : GameTest
{
    [Fact]
    public void C01_Start_BootsToMenuAndAnEmptySlotStartsANewGameInLoc01()
    {
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Assert.NotNull(ProfileManager.Instance);
        Assert.NotNull(GameFoldersManager.Instance);
        Assert.Equal("mm_background", SoundManager.Instance.musicSource.clip.name);

        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        Assert.Equal("Loc01", ProfileManager.Instance.GetScene());
        Assert.NotNull(Journal.Instance);
    }
}
