/*
 * Drives an options screen that can also act as an in-game pause menu. Start wires the volume
 * sliders to SoundManager, restores the saved resolution and cursor mode, and syncs the windowed
 * toggle with the screen. It then adapts the buttons for pause mode and for the collection
 * edition. Resolution is cycled through a fixed list, saved under "currentResolution" and applied
 * at once; cursor mode is saved under "CursorMode".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using System.IO;
using UnityEngine.EventSystems;

public class OptionsPanel : MonoBehaviour {
	public static OptionsPanel Instance;

	/// <summary>
	/// When set, Start swaps the continue button for close and exit and hides the gamepad cursor
	/// until ToGame.
	/// </summary>
	public bool pause;

	[Header("Pause Buttons")]
	public GameObject closeButton;
	public GameObject exitButton;

	[Header("Special Edition Buttons")]
	public GameObject walkthroughButton;
	public GameObject bonusContentButton;

	[Header("Option Buttons")]
	public GameObject continueButton;
	public GameObject xboxControlsButton;

	[Header("Info Buttons")]
	public GameObject infoButton;
	public GameObject infoButtonXbox;

	[Header("Windowed Toggle")]
	public Toggle windowed;
	public GameObject windowedText;

	[Header("Cursor Toggle")]
	public Toggle cursorToggle;
	public GameObject cursorText;

	[Header("Music")]
	public GameObject sliderPS;
	public Slider musicSlider;
	public Slider effectsSlider;

	[Header("Language")]
	public GameObject languageLabel;
	public Button nextLanguage;
	public Button previousLanguage;

	[Header("Resolution")]
	List<string> resolutions = new List<string>{ "1920x1080", "1600x900", "1280x720", "1024x768", "800x600" };
	string currentResolution = "1920x1080";
	public Text resolution;
	public Button nextResolution;
	public Button previousResolution;
	
	private void Awake() {
		if (Instance == null) {
			Instance = this;
		} else {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// SetUp runs first because it activates continueButton, which SetUpForPause then hides again.
	/// </summary>
	private void Start () {
		SetUp ();
		if (pause) {
			SetUpForPause ();
			GamepadCursor.Instance.visible = false;
			GamepadCursor.Instance.freeMoving = false;
		}
		SetUpForSE ();
		SetUpForMobile();
		SetUpForXbox();
	}

	private void SetUp() {
		musicSlider.onValueChanged.AddListener (SoundManager.Instance.SetMusicVolume);
		effectsSlider.onValueChanged.AddListener (SoundManager.Instance.SetEffectsVolume);
		// The listeners are already attached, so these assignments also push the stored volumes to
		// the audio sources whenever they differ from the sliders' current values.
		musicSlider.value = SoundManager.Instance.musicVolume;
		effectsSlider.value = SoundManager.Instance.effectsVolume;

		CheckResolution ();

		// The saved string is the showMain value written by SetCursorMode, so the toggle shows its
		// inverse: a saved "True" leaves the toggle off.
		if (SaveManager.Instance.HasKey ("CursorMode")) {
			cursorToggle.isOn = !bool.Parse(SaveManager.Instance.GetString ("CursorMode"));
		} else {
			cursorToggle.isOn = !CursorManager.Instance.showMain;
		}
		CheckWindowedMode ();

		// These listeners are added after the toggles get their initial state, so the syncing
		// above neither flips fullscreen nor rewrites the saved cursor mode.
		windowed.onValueChanged.AddListener ((bool value) => {
			SetWindowMode();
		});
		cursorToggle.onValueChanged.AddListener ((bool value) => {
			SetCursorMode();
		});
		nextLanguage.onClick.AddListener (NextLanguage);
		previousLanguage.onClick.AddListener (PreviousLanguage);
		nextResolution.onClick.AddListener (NextResolution);
		previousResolution.onClick.AddListener (PreviousResolution);

		continueButton.SetActive (true);

		resolution.text = currentResolution;

		if (LocalizationManager.Instance.oneLanguage) {
			languageLabel.SetActive (false);
			nextLanguage.gameObject.SetActive (false);
			previousLanguage.gameObject.SetActive (false);
		}
	}
	
	private void SetUpForPause() {
		continueButton.SetActive (false);
		closeButton.SetActive (true);
		exitButton.SetActive (true);
	}

	private void SetUpForMobile () {
	}

	/// <summary>
	/// Only the collection edition keeps the walkthrough and bonus buttons, and each opens a folder
	/// beside the game's data folder.
	/// </summary>
	private void SetUpForSE () {
		if (GameManager.Instance.collectionEdition) {
			walkthroughButton.GetComponent<Button>().onClick.AddListener (ShowWalkthroughFolder);
			bonusContentButton.GetComponent<Button>().onClick.AddListener (ShowBonusContentFolder);
		} else {
			walkthroughButton.SetActive (false);
			bonusContentButton.SetActive (false);
		}
	}

	private void SetUpForXbox() {
	}

	private void ShowWalkthroughFolder () {
		string folderPath = GameFoldersManager.Instance.GetGameFolderPathByName("Strategic Guide");
		// UseShellExecute lets the operating system open the folder path with its default handler
		// instead of running it as a program.
		Process.Start (new ProcessStartInfo (MakeFolderPath (folderPath)) { UseShellExecute = true });
		UnityEngine.Debug.Log (folderPath);
	}

	private void ShowBonusContentFolder () {
		string folderPath = GameFoldersManager.Instance.GetGameFolderPathByName("Bonus");
		Process.Start (new ProcessStartInfo (MakeFolderPath (folderPath)) { UseShellExecute = true });
		UnityEngine.Debug.Log (folderPath);
	}

	/// <summary>
	/// Moves the single sliderPS object onto whichever control has a GameObject name equal to
	/// targetName, and hides it for any other name, so renaming those controls breaks the match.
	/// </summary>
	public void ShowSliderPS(string targetName) {
		UnityEngine.Debug.Log ("Target name:" + targetName);
		if (targetName == effectsSlider.name) {
			sliderPS.SetActive (true);
			sliderPS.transform.position = effectsSlider.transform.position;
		} else if (targetName == musicSlider.name) {
			sliderPS.SetActive (true);
			sliderPS.transform.position = musicSlider.transform.position;
		} else if (targetName == languageLabel.name) {
			sliderPS.SetActive (true);
			sliderPS.transform.position = languageLabel.transform.position;
		} else {
			sliderPS.SetActive (false);
		}
	}

	private string MakeFolderPath(string folderPath) {
		return Path.Combine (GetRootPath(), folderPath);
	}

	/// <summary>
	/// Drops the last segment of Application.dataPath and keeps a trailing slash; for example,
	/// "/a/b/Game_Data" splits into "", "a", "b", "Game_Data" and yields "/a/b/".
	/// </summary>
	private string GetRootPath() {
		string currentPath = Application.dataPath;
		string[] splittedPath = currentPath.Split ('/');
		currentPath = "";
		for (int i = 0; i < splittedPath.Length - 1; i++) {
			currentPath += splittedPath [i] + "/";
		}
		return currentPath;
	}

	private void CheckResolution () {
		if (SaveManager.Instance.HasKey ("currentResolution")) {
			currentResolution = SaveManager.Instance.GetString ("currentResolution");
			string[] values = currentResolution.Split ('x');
			// As in PausePanel, only 1920x1080 is applied fullscreen.
			if (currentResolution == "1920x1080") {
				Screen.SetResolution (int.Parse(values [0]), int.Parse(values [1]), true);
			} else {
				Screen.SetResolution (int.Parse(values [0]), int.Parse(values [1]), false);
			}
		}
	}

	private void CheckWindowedMode() {
		if (Screen.fullScreen) {
			windowed.isOn = false;
		} else {
			windowed.isOn = true;
		}
	}

	/// <summary>
	/// A profile whose tutorial flag is still false is reset; otherwise it is marked saved and
	/// written. SaveManager.Save runs before MainMenu is loaded.
	/// </summary>
	public void ToMainMenu () {
		SoundManager.Instance.PlayAudioFile ("open_pause_panel");
		if (!ProfileManager.Instance.loc01States.tutorial) {
			ProfileManager.Instance.ResetAll ();
		} else {
			ProfileManager.Instance.SaveString ("saved", "saved");
			ProfileManager.Instance.SaveProfileData ();
		}
		SaveManager.Instance.Save ();
		SceneManager.LoadScene ("MainMenu");
	}

	public void ToAboutPanel () {
		SoundManager.Instance.PlayAudioFile ("open_about_panel");
		// worldPositionStays is false, so the panel keeps its prefab layout values and appears as
		// a sibling of this one.
		GameObject aboutPanel = Instantiate (Resources.Load ("UI/AboutPanel")) as GameObject;
		aboutPanel.transform.SetParent (this.transform.parent, false);
	}

	public void ToControlsPanel () {
		SoundManager.Instance.PlayAudioFile ("open_about_panel");

		GameObject controlsPanel = Instantiate (Resources.Load ("UI/GamepadControlsPanel")) as GameObject;
		controlsPanel.transform.SetParent (this.transform.parent, false);
	}

	/// <summary>
	/// Restores the gamepad cursor only when the panel was opened for pause, undoing what Start
	/// turned off.
	/// </summary>
	public void ToGame() {
		SoundManager.Instance.PlayAudioFile ("open_about_panel");
		if (pause) {
			GamepadCursor.Instance.visible = true;
			GamepadCursor.Instance.freeMoving = true;
		}
		Destroy (gameObject);
	}

	private bool SetWindowMode() {
		Screen.fullScreen = !Screen.fullScreen;
		return Screen.fullScreen;
	}

	private bool SetCursorMode () {
		// Flips showMain and saves it as "True" or "False", the form SetUp reads back with
		// bool.Parse; the return value is the new toggle state.
		CursorManager.Instance.showMain = !CursorManager.Instance.showMain;
		SaveManager.Instance.SaveString ("CursorMode", CursorManager.Instance.showMain.ToString ());
		return !CursorManager.Instance.showMain;
	}

	public void NextLanguage () {
		LocalizationManager.Instance.NextLanguage ();
	}

	public void PreviousLanguage () {
		LocalizationManager.Instance.PreviousLanguage ();
	}

	/// <summary>
	/// Steps forward and wraps: from "800x600", the last entry at index 4, it returns to
	/// "1920x1080". A saved value not in the list gives index -1, which also steps to "1920x1080".
	/// </summary>
	public void NextResolution () {
		int currentIndex = resolutions.IndexOf (currentResolution);
		if (currentIndex != resolutions.Count - 1) {
			currentIndex++;
			currentResolution = resolutions[currentIndex];
		} else {
			currentResolution = resolutions[0];
		}
		ChangeResolution (currentResolution);
	}

	/// <summary>
	/// Steps backward and wraps: from "1920x1080" at index 0 it goes to "800x600".
	/// </summary>
	public void PreviousResolution () {
		int currentIndex = resolutions.IndexOf (currentResolution);
		if (currentIndex != 0) {
			currentIndex--;
			currentResolution = resolutions[currentIndex];
		} else {
			currentResolution = resolutions[resolutions.Count - 1];
		}
		ChangeResolution (currentResolution);
	}

	/// <summary>
	/// Saves and applies currentResolution at once, fullscreen only for 1920x1080. Because the
	/// SetUp listener is attached, any change of windowed.isOn here also calls SetWindowMode, which
	/// toggles Screen.fullScreen.
	/// </summary>
	private void ChangeResolution (string value) {
		resolution.text = currentResolution;
		SaveManager.Instance.SaveString ("currentResolution", currentResolution);
		string[] values = currentResolution.Split ('x');
		if (currentResolution == "1920x1080") {
			Screen.SetResolution (int.Parse(values [0]), int.Parse(values [1]), true);
			windowed.isOn = false;
		} else {
			Screen.SetResolution (int.Parse(values [0]), int.Parse(values [1]), false);
			windowed.isOn = true;
		}
	}
}
