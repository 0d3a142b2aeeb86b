/*
 * Runs the whole program once with a save folder, then checks the boot order, the menu music, the
 * managers left behind and that quitting wrote the save file.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class C01StartTests : GameTest
{
    [Fact]
    public void C01_Start_BootsToMenuAnEmptySlotStartsANewGameInLoc01AndTheQuitSaves()
    {
        Assert.Equal(0, Program.Main(new[] { saveFolder }));

        // FindAll keeps only the scene-load lines, so other log output cannot upset the order
        // check.
        Assert.Equal(new[] { "Scene loaded: SplashScreen", "Scene loaded: MainMenu", "Scene loaded: Loc01" }, Debug.lines.FindAll(l => l.StartsWith("Scene loaded")));
        Assert.Equal("mm_background", SoundManager.Instance.musicSource.played[0]);
        Assert.NotNull(GameFoldersManager.Instance);
        Assert.Equal("Loc01", ProfileManager.Instance.GetScene());
        Assert.NotNull(Journal.Instance);
        Assert.True(File.Exists(Path.Combine(saveFolder, "_saveData.gd")));   // written by SaveManager on quit
    }
}
