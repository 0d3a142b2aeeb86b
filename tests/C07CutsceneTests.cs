/*
 * Plays two cutscenes. One is replayed from the menu: it advances on its own and returns without
 * marking the profile. The other is Loc01's, started by the caterpillar's bubble and advanced by
 * clicks on the background. Each click shows the next line and changes the text colour, the
 * animations and the achievement trigger, while the background music plays only once. After the
 * last lines a skip object is active, one FadeFX is added under the HUD, and the game returns to
 * Loc01 with Loc01Cutscene saved as Watched.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C07CutsceneTests : GameTest
{
    [Fact]
    public void C07_Cutscene_ReplayFromMenuThenLoc01CutsceneStepsByClickEndsOnceAndIsWatched()
    {
        StoryScenes.Register();
        // Loc01 is built with only a HUD-tagged object and a Caterpillar, enough for the bubble to
        // start the cutscene.
        GameHost.SceneBuilders["Loc01"] = () => { new GameObject("HUD").tag = "HUD"; GameHost.Add<Caterpillar>(); };
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();

        // Replayed from the menu: moves on by time, back to the menu, the profile untouched.
        GameHost.Add<MenuCutsceneManager>().PlayCutscene(2);
        Assert.True(GameHost.RunUntil(() => CutsceneManager.Instance != null && CutsceneManager.Instance.text.text == "Loc02 cutscene, line 1"));
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        // A replay from the menu saves no watched mark.
        Assert.False(ProfileManager.Instance.HasKey("Loc02Cutscene"));

        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        Engine.Frame();
        Caterpillar.Instance.ShowBubble();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Cutscene"));
        Engine.Frame();
        CutsceneManager cutscene = CutsceneManager.Instance;
        Assert.Equal("Loc01 cutscene, line 1", cutscene.text.text);
        Assert.Equal(new[] { "loc01_cutscene_1" }, cutscene.audioSourceSingle.played);
        Assert.Equal(new[] { "loc01_cutscene" }, cutscene.audioSourceBackground.played);
        // The first line starts the character's Speak animation, and the second line below clears
        // it.
        Assert.True(cutscene.animCharacter.GetBool("Speak"));

        cutscene.background.onClick.Invoke();
        Assert.Equal("Loc01 cutscene, line 2", cutscene.text.text);
        Assert.Equal(Color.yellow, cutscene.text.color);
        Assert.False(cutscene.animCharacter.GetBool("Speak"));
        Assert.True(cutscene.animArea.GetBool("FadeIn"));
        Assert.Equal(new[] { "ShowEng" }, CutsceneFakeAchivement.Instance.GetComponent<Animator>().firedTriggers);
        // The click moved to the next line without restarting the background track.
        Assert.Single(cutscene.audioSourceBackground.played);
        Assert.False(cutscene.skip.activeSelf);

        cutscene.background.onClick.Invoke();
        // Only after these two further clicks is the skip object active.
        cutscene.background.onClick.Invoke();
        Assert.True(cutscene.skip.activeSelf);
        Engine.RunSeconds(3.5f);
        Transform hud = GameObject.FindGameObjectWithTag("HUD").transform;
        // Exactly one FadeFX child under the HUD, so the ending ran once.
        Assert.Single(Enumerable.Range(0, hud.childCount), i => hud.GetChild(i).name.StartsWith("FadeFX"));
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        Assert.Equal("Watched", ProfileManager.Instance.GetString("Loc01Cutscene"));
    }
}
