using System.IO;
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
        Assert.True(Directory.Exists(Path.Combine(saveFolder, "Strategic Guide")));
        Assert.True(Directory.Exists(Path.Combine(saveFolder, "Bonus")));
        Input.PressKey(KeyCode.Escape);
        Engine.RunFrames(2);
        OptionsPanel options = OptionsPanel.Instance;
        Assert.Equal(MainMenuManager.Instance.cameraUI.transform, options.transform.parent);
        Assert.True(options.walkthroughButton.activeSelf && options.bonusContentButton.activeSelf);
        Assert.True(Screen.fullScreen);
        Assert.False(options.windowed.isOn);

        options.musicSlider.value = 0.3f;
        options.effectsSlider.value = 1.5f;   // out of range: the slider keeps it at 1
        Assert.Equal(0.3f, SoundManager.Instance.musicSource.volume);
        Assert.Equal(1f, SoundManager.Instance.effectsVolume);

        options.cursorToggle.OnPointerClick(new PointerEventData(EventSystem.current));
        Assert.False(CursorManager.Instance.showMain);
        Assert.Equal("False", SaveManager.Instance.GetString("CursorMode"));
        options.windowed.OnPointerClick(new PointerEventData(EventSystem.current));
        Assert.False(Screen.fullScreen);
        options.nextResolution.onClick.Invoke();
        Assert.Equal("1600x900", options.resolution.text);
        Assert.Equal(1600, Screen.width);
        Assert.False(Screen.fullScreen);

        Text label = options.languageLabel.GetComponent<Text>();
        Assert.Equal("English", label.text);
        options.nextLanguage.onClick.Invoke();
        Assert.Equal("Русский", label.text);
        options.previousLanguage.onClick.Invoke();
        Assert.Equal("English", label.text);

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(OptionsPanel.Instance == null);

        // The menu's dark-mode buttons; a location's camera takes the setting when it starts.
        PostProcessingBehaviour filter = Camera.main.GetComponent<PostProcessingBehaviour>();
        MainMenuManager.Instance.EnableDarkMode(true);
        Assert.True(filter.enabled && ProfileManager.Instance.GetDarkMode());
        MainMenuManager.Instance.EnableDarkMode(false);
        Assert.False(filter.enabled || ProfileManager.Instance.GetDarkMode());
        MainMenuManager.Instance.EnableDarkMode(true);
        HudScene.NewGame();
        Assert.True(Camera.main.GetComponent<PostProcessingBehaviour>().enabled);
    }
}
