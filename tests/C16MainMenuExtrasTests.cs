/*
 * Covers the main menu extras in one run: hidden berries, version text, the about panel on I, dark
 * mode, and the demo's buy button. The levels panel then plays Loc04, where the rate panel's good
 * answer returns to the menu. Every opened link is recorded, and both are checked in order at the
 * end.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C16MainMenuExtrasTests : GameTest
{
    static void OpenMenu()
    {
        // Waits for both the scene and its manager, then gives one frame so the menu's start-up
        // has run.
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu" && MainMenuManager.Instance != null));
        Engine.Frame();
    }

    [Fact]
    public void C16_MainMenuExtras_BerriesAboutVersionDarkModeBuyAndRateLinksAndLevels()
    {
        OpenMenu();
        MainMenuManager menu = MainMenuManager.Instance;
        // The build is not a demo yet, so the buy button stays hidden.
        Assert.False(menu.buyFullButton.activeSelf);

        // Three of the hidden berries show; three taken bring three more.
        MainMenuBerries berries = GameHost.Add<MainMenuBerries>();
        for (int i = 0; i < 4; i++)
        {
            MainMenuBerrie berrie = GameHost.Add<MainMenuBerrie>(berries.transform, typeof(Button));
            berrie.gameObject.SetActive(false);
            // The four berries start inactive and are all listed, so MainMenuBerries chooses which
            // ones to show.
            berries.berries.Add(berrie.gameObject);
        }
        VersionText version = GameHost.Add<VersionText>(null, typeof(Text));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(Application.version, version.GetComponent<Text>().text);
        Assert.Equal(3, berries.berries.FindAll(b => b.activeSelf).Count);
        for (int i = 0; i < 3; i++)
        {
            berries.berries.Find(b => b.activeSelf).GetComponent<Button>().onClick.Invoke();
            Engine.Frame();
        }
        Assert.Equal(3, berries.berries.FindAll(b => b.activeSelf).Count);

        // I opens the about panel and closes it again.
        Engine.CreatePrefab("UI/AboutPanel", "AboutPanel").AddComponent<AboutPanelManager>();
        Input.PressKey(KeyCode.I);
        Engine.Frame();
        Assert.NotNull(AboutPanelManager.Instance);
        Input.PressKey(KeyCode.I);
        Engine.Frame();
        // Unity overloads == so that a destroyed object compares equal to null, which Assert.Null
        // would not see.
        Assert.True(AboutPanelManager.Instance == null);

        menu.EnableDarkMode(true);
        Assert.True(ProfileManager.Instance.GetDarkMode() && Camera.main.GetComponent<PostProcessingBehaviour>().enabled);
        Assert.True(menu.darkModeOnButton.activeSelf && !menu.darkModeOffButton.activeSelf);

        // The demo shows the buy-full button, which opens the link of Data/SteamLinks.
        GameManager.Instance.demo = true;
        // The menu reads the demo flag when it starts, so the scene is reloaded after the flag is
        // set.
        SceneManager.LoadScene("MainMenu");
        OpenMenu();
        Assert.True(MainMenuManager.Instance.buyFullButton.activeSelf);
        MainMenuManager.Instance.BuyFull();

        // The levels panel plays a level; there the rate panel's good answer opens the game's link.
        MainMenuManager.Instance.ShowLevels(true);
        MainMenuManager.Instance.CheatPlayLevel("4");
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc04"));
        GameHost.Add<RatePanel>().ShowRateResult(true);
        OpenMenu();
        // openedURLs keeps call order, so the BuyFull link comes before the rate panel's link.
        Assert.Equal(new List<string> { "https://example.com/dlc_link", "https://example.com/game_link" }, Application.openedURLs);
    }
}
