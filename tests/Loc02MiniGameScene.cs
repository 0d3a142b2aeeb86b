using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The part of Loc02 that its mini-game 5 and the skip button need (hint button, content list,
/// panel and mini-game managers, skip button), with MiniGames/Loc02/MG5 (Loc02MG05 and its close
/// button) as a prefab.
/// </summary>
public static class Loc02MiniGameScene
{
    /// <summary>From the main menu, plays level 2 (its cutscene already seen) as the levels panel does.</summary>
    public static void Enter()
    {
        GameHost.Fill(Engine.CreatePrefab("MiniGames/Loc02/MG5", "MG5").AddComponent<Loc02MG05>());
        GameHost.SceneBuilders["Loc02"] = () =>
        {
            GameHost.Add<HintManager>();
            GameHost.Add<LocContentManager>();
            GameHost.Add<Loc02HiddenPanelsManager>();
            GameHost.Add<Loc02MGManager>();
            GameHost.Add<SkipMG>();
        };
        ProfileManager.Instance.SaveString("Loc02Cutscene", "Watched");
        MainMenuManager.Instance.CheatPlayLevel("2");
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc02"));
        Engine.Frame();
    }
}
