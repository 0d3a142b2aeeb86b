/*
 * Opens the options panel with Escape in the main menu and checks that each control reaches the
 * game: the folder buttons, the volume sliders, the cursor toggle, resolution and windowed, and
 * language. Before boot it marks the collection edition, makes the guide and bonus folders in the
 * data folder, builds the OptionsPanel prefab and saves 1920x1080 as the chosen resolution. It
 * then closes the panel with Escape, tries the menu's dark mode on a location camera, and repeats
 * the resolution steps on the pause panel. AssertResolution presses one button, runs a frame and
 * reads the screen.
 */
using System;
using System.IO;
using System.Threading;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C04OptionsTests : GameTest
{
    [Fact]
    public void C04_Options_EscInTheMenuOpensOptionsWhoseSettingsReachTheGame()
    {
        // The collection edition, with its guide and bonus folders in the data folder.
        Engine.Frame();
        GameManager.Instance.collectionEdition = true;
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Bonus"));
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Strategic Guide"));
        // The prefab is registered under UI/OptionsPanel. Its folder buttons and language label
        // get their Button, Text and LocalizatedObject components here, by hand.
        OptionsPanel prefab = GameHost.Fill(Engine.CreatePrefab("UI/OptionsPanel", "OptionsPanel").AddComponent<OptionsPanel>());
        prefab.walkthroughButton.AddComponent<Button>();
        prefab.bonusContentButton.AddComponent<Button>();
        prefab.languageLabel.name = "language_label";
        prefab.languageLabel.AddComponent<Text>();
        prefab.languageLabel.AddComponent<LocalizatedObject>();
        HudScene.Register();
        SaveManager.Instance.SaveString("currentResolution", "1920x1080");   // chosen in an earlier run

        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        // By the time the menu is up, both folders also exist under the save folder, and those are
        // the paths the buttons open below.
        Assert.True(Directory.Exists(Path.Combine(saveFolder, "Strategic Guide")));
        Assert.True(Directory.Exists(Path.Combine(saveFolder, "Bonus")));
        Input.PressKey(KeyCode.Escape);
        Engine.RunFrames(2);
        OptionsPanel options = OptionsPanel.Instance;
        // Escape in the menu puts the panel under the UI camera. In the pause test, Escape in a
        // location puts its panel under the HUD instead.
        Assert.Equal(MainMenuManager.Instance.cameraUI.transform, options.transform.parent);
        Assert.True(options.walkthroughButton.activeSelf && options.bonusContentButton.activeSelf);
        Assert.True(Screen.fullScreen);
        Assert.False(options.windowed.isOn);

        // No file manager here: an opener of the test's own, first on PATH, notes each folder the shell is asked to open.
        string bin = Path.Combine(saveFolder, "bin"), opened = Path.Combine(bin, "opened"), path = Environment.GetEnvironmentVariable("PATH");
        Directory.CreateDirectory(bin);
        // The script appends its first argument, the folder path, as one line of the opened file.
        // It is made executable and put first on PATH, so a lookup of xdg-open finds it before any
        // other.
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"" + opened + "\"\n");
        File.SetUnixFileMode(Path.Combine(bin, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            options.walkthroughButton.GetComponent<Button>().onClick.Invoke();
            // The opener runs as a separate process, so the test polls for up to 5000 ms until the
            // line count reaches 1, then 2.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 1, 5000));
            options.bonusContentButton.GetComponent<Button>().onClick.Invoke();
            Assert.True(SpinWait.SpinUntil(() => File.ReadAllLines(opened).Length == 2, 5000));
        }
        finally { Environment.SetEnvironmentVariable("PATH", path); }
        // The line order shows the walkthrough button opened Strategic Guide and the bonus button
        // opened Bonus, both under the save folder.
        Assert.Equal(new[] { Path.Combine(saveFolder, "Strategic Guide"), Path.Combine(saveFolder, "Bonus") }, File.ReadAllLines(opened));
        GameFolderParser parser = new GameFolderParser();
        parser.GetGameFolders();
        Assert.Equal(new[] { "Bonus", "Strategic Guide" }, parser.GetGameFolders().ConvertAll(f => f.GetFolderName()));   // read again, each once

        options.musicSlider.value = 0.3f;
        options.effectsSlider.value = 1.5f;   // out of range: the slider keeps it at 1
        // Music is read on the playing source's volume and effects on the manager's stored value,
        // so each slider's event reached the game.
        Assert.Equal(0.3f, SoundManager.Instance.musicSource.volume);
        Assert.Equal(1f, SoundManager.Instance.effectsVolume);

        // OnPointerClick goes through IsInteractable, unlike invoking onClick, so isOn flips only
        // if the toggle is interactable.
        options.cursorToggle.OnPointerClick(new PointerEventData(EventSystem.current));
        Assert.False(CursorManager.Instance.showMain);
        // The cursor mode is stored as the bool's text, False after the flip.
        Assert.Equal("False", SaveManager.Instance.GetString("CursorMode"));
        // From the saved 1920x1080 fullscreen, next gives 1600x900 windowed and previous brings
        // back 1920x1080 fullscreen, with the windowed toggle following each step.
        AssertResolution(options.nextResolution, options.windowed, "1600x900 windowed");
        Assert.Equal("1600x900", options.resolution.text);
        AssertResolution(options.previousResolution, options.windowed, "1920x1080 fullscreen");
        // Clicking windowed while in fullscreen turns fullscreen off once the frame runs.
        options.windowed.OnPointerClick(new PointerEventData(EventSystem.current));
        Engine.Frame();
        Assert.False(Screen.fullScreen);

        Text label = options.languageLabel.GetComponent<Text>();
        Assert.Equal("English", label.text);
        options.nextLanguage.onClick.Invoke();
        Assert.Equal("Русский", label.text);
        options.previousLanguage.onClick.Invoke();
        Assert.Equal("English", label.text);

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        // A second Escape closes the panel and leaves no Instance.
        Assert.True(OptionsPanel.Instance == null);

        // The menu's dark-mode buttons; a location's camera takes the setting when it starts.
        PostProcessingBehaviour filter = Camera.main.GetComponent<PostProcessingBehaviour>();
        Assert.False(filter.enabled);   // dark mode is off in a fresh menu
        MainMenuManager.Instance.EnableDarkMode(true);
        Assert.True(filter.enabled && ProfileManager.Instance.GetDarkMode());
        MainMenuManager.Instance.EnableDarkMode(false);
        Assert.False(filter.enabled || ProfileManager.Instance.GetDarkMode());
        MainMenuManager.Instance.EnableDarkMode(true);
        // Dark mode was left on just before, so the camera of the location that NewGame enters
        // must start with its filter enabled.
        HudScene.NewGame();
        Assert.True(Camera.main.GetComponent<PostProcessingBehaviour>().enabled);

        // The pause panel's twin, from the saved 1920x1080 fullscreen to 800x600 and back.
        Input.PressKey(KeyCode.Escape);
        Engine.RunFrames(2);
        PausePanel pause = PausePanel.Instance;
        // On this panel, previous from 1920x1080 lands on 800x600, so the list wraps from one end
        // to the other. Next from there comes back.
        AssertResolution(pause.previousResolution, pause.windowed, "800x600 windowed");
        AssertResolution(pause.nextResolution, pause.windowed, "1920x1080 fullscreen");
    }

    /// <summary>The button changes the resolution; when the frame ends the screen and the windowed toggle show it.</summary>
    static void AssertResolution(Button button, Toggle windowed, string expected)
    {
        // Invoking onClick skips IsInteractable. The frame lets the screen take the new mode
        // before it is read.
        button.onClick.Invoke();
        Engine.Frame();
        Assert.Equal(expected, Screen.width + "x" + Screen.height + (Screen.fullScreen ? " fullscreen" : " windowed"));
        Assert.Equal(!Screen.fullScreen, windowed.isOn);
    }
}
