using Host;
using UnityEngine;

/// <summary>
/// Scene content of the chapter screen ("Chapter") and the cutscene player ("Cutscene"), as their
/// scenes hold it: a hidden picture per chapter, named after its location; the cutscene moves on
/// by time as well as by click.
/// </summary>
public static class StoryScenes
{
    public static void Register()
    {
        GameHost.SceneBuilders["Chapter"] = () =>
        {
            ChapterSceneManager chapter = GameHost.Add<ChapterSceneManager>();
            foreach (string loc in new[] { "Loc02", "Loc03", "Loc04", "Loc05", "Loc06", "Loc07", "Final" })
            {
                GameObject picture = LocationScene.Obj(loc, chapter.transform);
                picture.SetActive(false);
                chapter.chapterPics.Add(picture);
            }
        };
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
