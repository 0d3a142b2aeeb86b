using Host;
using UnityEngine;
using UnityEngine.PostProcessing;

/// <summary>
/// Loc01 as the HUD sees it (its camera and HUD only), with the UI/PausePanel prefab it opens;
/// the panels start hidden and the camera's dark-mode filter off, as in the scene.
/// </summary>
public static class HudScene
{
    public static void Register()
    {
        GameHost.Fill(Engine.CreatePrefab("UI/PausePanel", "PausePanel").AddComponent<PausePanel>());
        GameHost.SceneBuilders["Loc01"] = () =>
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<PostProcessingBehaviour>().enabled = false;
            camera.AddComponent<CameraPostProcessing>();
            HUD hud = GameHost.Add<HUD>();
            hud.gameObject.tag = "HUD";
            hud.demoPanel.SetActive(false);
            hud.ratePanel.SetActive(false);
            hud.hintMG.SetActive(false);
        };
    }

    /// <summary>In the main menu (once it has started), an empty save slot starts a new game in Loc01.</summary>
    public static void NewGame()
    {
        GameHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenu");
        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Loc01");
        Engine.Frame();
    }
}
