/*
 * Drives the HUD through its panels. In the demo it shows its demo panel on top and follows the
 * camera's x and y. HideHUD moves it to 20000,20000 and back, the hint mini-game is toggled, and
 * the rate panel is asked once before going to the menu. In the full build, NextLevel goes through
 * Chapter and saves Loc02. The two smaller cases cover GamepadElement objects hidden at start
 * reappearing on request, and a HUDButton's button being destroyed along with it.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class C17HudTests : GameTest
{
    [Fact]
    public void C17_Hud_FollowsTheCameraHidesAndOpensItsPanelsTheMenuAndTheNextLevel()
    {
        Engine.Frame();
        GameManager.Instance.demo = true;   // the demo build, which asks for a rating
        GameManager.Instance.ratePanelActive = true;
        HudScene.Register();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        ProfileManager.Instance.SaveString("Loc01Part", "Taken");   // the demo's part is played
        HudScene.NewGame();
        HUD hud = HUD.Instance;
        Assert.True(hud.demoPanel.activeSelf);
        // As the last sibling, the demo panel is drawn over the HUD's other children.
        Assert.Equal(hud.transform.childCount - 1, hud.demoPanel.transform.GetSiblingIndex());

        Camera.main.transform.position = new Vector3(640, 360, -10);
        Engine.Frame();
        // Only x and y follow the camera, so its z of -10 becomes 0.
        Assert.Equal(new Vector3(640, 360, 0), hud.transform.localPosition);
        hud.HideHUD();
        Camera.main.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.Equal(new Vector3(20000, 20000, 0), hud.transform.localPosition);
        // A second HideHUD undoes the first, and the HUD follows the camera again.
        hud.HideHUD();
        Engine.Frame();
        Assert.Equal(Vector3.zero, hud.transform.localPosition);

        hud.ShowHintMg(true);
        Assert.True(hud.hintMG.activeSelf);
        hud.ShowHintMg(false);
        Assert.False(hud.hintMG.activeSelf);

        hud.ShowRatePanel();
        Assert.True(hud.ratePanel.activeSelf && !hud.demoPanel.activeSelf);
        // The second call finds the rate already asked for this profile and leaves for the menu.
        hud.ShowRatePanel();   // asked once per profile, then straight to the menu
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));

        GameManager.Instance.demo = false;   // the full game's build
        HudScene.NewGame();
        HUD.Instance.NextLevel();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Chapter"));
        Assert.Equal("Loc02", ProfileManager.Instance.GetScene());
    }

    [Fact]
    public void C17_Hud_GamepadElementsThatHidAtStartShowAgain()
    {
        Engine.Frame();
        GameObject icon = GameHost.Add<GamepadElement>().gameObject;
        Engine.Frame();
        // The element hides itself on its first frame.
        Assert.False(icon.activeSelf);
        GamepadManager.Instance.ShowAllGamepadElements(true);
        Assert.True(icon.activeSelf);
    }

    [Fact]
    public void C17_Hud_AnInventoryButtonGoesWithItsObject()
    {
        Engine.Frame();
        HUDButton hudButton = GameHost.Add<HUDButton>();
        GameObject button = hudButton.ReturnButton();
        hudButton.DestroyGO();
        Engine.Frame();
        // Unity's == treats the button destroyed during the frame as null.
        Assert.True(button == null);
    }
}
