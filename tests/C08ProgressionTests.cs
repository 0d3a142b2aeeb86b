/*
 * Walks a new game through every location, and checks the demo's early stop. NewGameInLoc01 starts
 * from the menu, checks that the buy button shows only in the demo, takes the first empty slot and
 * waits for Loc01. In the full game, finishing Loc01's cabin leads through the chapter screen and
 * a cutscene to Loc02. LoadNextLevel then steps through Loc03 to Loc07, and a last call plays the
 * final cutscene and returns to the menu with the profile back at Loc01. In the demo the same
 * finish keeps the player in Loc01 with the demo panel shown.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C08ProgressionTests : GameTest
{
    static string Scene => SceneManager.GetActiveScene().name;

    void NewGameInLoc01()
    {
        Assert.True(GameHost.RunUntil(() => Scene == "MainMenu"));
        Engine.Frame();
        // Comparing with demo covers both tests: the button is hidden when demo is false and shown
        // when it is true.
        Assert.Equal(GameManager.Instance.demo, MainMenuManager.Instance.buyFullButton.activeSelf);
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => Scene == "Loc01"));
        Engine.Frame();
    }

    [Fact]
    public void C08_Progression_EachLocationLeadsThroughChapterAndCutsceneToTheNextThenFinalAndTheMenu()
    {
        StoryScenes.Register();
        // Loc01 holds only the cabin, with an Animator added beside it.
        GameHost.SceneBuilders["Loc01"] = () => GameHost.Add<Loc01Cabin>(null, typeof(Animator));
        NewGameInLoc01();

        Loc01Cabin.Instance.FinishActivateCabin();
        Assert.True(GameHost.RunUntil(() => Scene == "Chapter"));
        Engine.Frame();
        Assert.Equal("chapters_background", SoundManager.Instance.musicSource.clip.name);
        // Only the Loc02 picture is active on the chapter screen.
        Assert.Equal(new[] { "Loc02" }, Object.FindObjectOfType<ChapterSceneManager>().chapterPics.FindAll(p => p.activeSelf).ConvertAll(p => p.name));
        // The profile already points to Loc02, and its file exists before the cutscene runs.
        Assert.Equal("Loc02", ProfileManager.Instance.profiles[0].GetScene());
        Assert.True(File.Exists(ProfileManager.Instance.profilesDataPath));
        Assert.True(GameHost.RunUntil(() => Scene == "Cutscene"));
        Assert.True(GameHost.RunUntil(() => Scene == "Loc02"));
        Assert.Equal("Watched", ProfileManager.Instance.GetString("Loc02Cutscene"));

        foreach (string next in new[] { "Loc03", "Loc04", "Loc05", "Loc06", "Loc07" })
        {
            GameManager.Instance.LoadNextLevel();
            Assert.True(GameHost.RunUntil(() => Scene == next));
        }
        // The call after Loc07 goes to the final cutscene, not another location.
        GameManager.Instance.LoadNextLevel();
        Assert.True(GameHost.RunUntil(() => Scene == "Cutscene"));
        Engine.Frame();
        CutsceneManager.Instance.background.onClick.Invoke();
        Assert.Equal("Final cutscene, line 1", CutsceneManager.Instance.text.text);
        Assert.True(GameHost.RunUntil(() => Scene == "MainMenu"));
        // Finishing the final cutscene stores this achievement key in SaveManager.
        Assert.True(SaveManager.Instance.HasKey("aACHIEVEMENT_5_6"));
        Engine.Frame();
        // After the finale the profile's scene is Loc01 again.
        Assert.Equal("Loc01", ProfileManager.Instance.profiles[0].GetScene());
    }

    [Fact]
    public void C08_Demo_FinishingLoc01ShowsTheDemoPanelAndTheMenuTheBuyButton()
    {
        GameHost.SceneBuilders["Loc01"] = () =>
        {
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            GameHost.Add<HUD>().demoPanel.SetActive(false);
            GameHost.Add<Loc01Cabin>(null, typeof(Animator));
        };
        Assert.True(GameHost.RunUntil(() => GameManager.Instance != null));
        // demo is set once GameManager exists, but before the new game starts.
        GameManager.Instance.demo = true;
        NewGameInLoc01();

        Loc01Cabin.Instance.FinishActivateCabin();
        // Four seconds later the scene is still Loc01, and the profile's scene too, so the demo
        // does not go on to the chapter.
        Engine.RunSeconds(4);
        Assert.Equal("Loc01", Scene);
        Assert.Equal("Loc01", ProfileManager.Instance.GetScene());
        Assert.True(HUD.Instance.demoPanel.activeSelf);

        GameHost.Add<EndManager>().PlayLevel();   // the end screen's button
        Assert.True(GameHost.RunUntil(() => Scene == "MainMenu"));
    }
}
