using Host;
using UnityEngine;

/// <summary>
/// Scene content of the chapter screen ("Chapter") and the cutscene player ("Cutscene"), as their
/// scenes hold it: the cutscene moves on by time as well as by click.
/// </summary>
public static class StoryScenes
{
    public static void Register()
    {
        GameHost.SceneBuilders["Chapter"] = () => GameHost.Add<ChapterSceneManager>();
        GameHost.SceneBuilders["Cutscene"] = () =>
        {
            new GameObject("HUD").tag = "HUD";
            GameHost.Add<CutsceneFakeAchivement>(null, typeof(Animator));
            CutsceneManager cutscene = GameHost.Add<CutsceneManager>();
            cutscene.slideByTime = true;
            cutscene.skip.SetActive(false);
            cutscene.character.AddComponent<SpriteRenderer>();
            cutscene.audioSourceBackground.clip = new AudioClip();
        };
    }
}
