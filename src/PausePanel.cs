/*
 * Runs the in-game pause menu. Start binds the volume sliders to SoundManager, applies any saved
 * resolution and shows the close button only when no gamepad is present. It then restores cursor
 * mode and the windowed toggle before wiring the toggle and arrow listeners. Resolution and cursor
 * choices are saved through SaveManager under the same keys OptionsPanel uses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PausePanel : MonoBehaviour {

	public static PausePanel Instance;
	public GameObject closeButton;

	[Header("Info Buttons")]
	public GameObject infoButton;
	public GameObject infoButtonMobile;

	public GameObject sliderPS;
	public Slider musicSlider;
	public Slider effectsSlider;

	public GameObject windowedText;
	public Toggle windowed;
	public Toggle cursorToggle;
	public GameObject cursorText;

	public GameObject languageLabel;
	public Button nextLanguage;
	public Button previousLanguage;

	public Text resolution;
	/// <summary>
	/// Same cycle as OptionsPanel; entries are split on 'x' and parsed as width and height.
	/// </summary>
	List<string> resolutions = new List<string>{ "1920x1080", "1600x900", "1280x720", "1024x768", "800x600" };
	string currentResolution = "1920x1080";
	public Button nextResolution;
	public Button previousResolution;
	
	private void Awake() {
		if (Instance == null) {
			Instance = this;
		} else {
			Destroy (gameObject);
		}
	}

	private void Start () {
		musicSlider.onValueChanged.AddListener (SoundManager.Instance.SetMusicVolume);
		effectsSlider.onValueChanged.AddListener (SoundManager.Instance.SetEffectsVolume);
		musicSlider.value = SoundManager.Instance.musicVolume;
		effectsSlider.value = SoundManager.Instance.effectsVolume;

		// Called before the windowed listener exists, so setting windowed.isOn inside it does not
		// toggle fullscreen.
		CheckResolution ();

		closeButton.SetActive(!GamepadManager.Instance.gamepadExist);

		// The saved "CursorMode" holds showMain, so the toggle shows its inverse.
		if (SaveManager.Instance.HasKey ("CursorMode")) {
			cursorToggle.isOn = !bool.Parse(SaveManager.Instance.GetString ("CursorMode"));
		} else {
			cursorToggle.isOn = !CursorManager.Instance.showMain;
		}
		CheckWindowedMode ();

		// Added only after the initial toggle states are set; from here on, any change to
		// windowed.isOn, including the one in ChangeResolution, calls SetWindowMode and flips
		// Screen.fullScreen.
		windowed.onValueChanged.AddListener ((bool value) => {
			SetWindowMode();
		});
		cursorToggle.onValueChanged.AddListener ((bool value) => {
			SetCursorMode();
		});
		nextLanguage.onClick.AddListener (() => {
			NextLanguage();
		});
		previousLanguage.onClick.AddListener (() => {
			PreviousLanguage();
		});
		nextResolution.onClick.AddListener (() => {
			NextResolution();
		});
		previousResolution.onClick.AddListener (() => {
			PreviousResolution();
		});

		resolution.text = currentResolution;

		if (LocalizationManager.Instance.oneLanguage) {
			languageLabel.SetActive (false);
			nextLanguage.gameObject.SetActive (false);
			previousLanguage.gameObject.SetActive (false);
		}
	}

	private void CheckResolution () {
		if (SaveManager.Instance.HasKey ("currentResolution")) {
			currentResolution = SaveManager.Instance.GetString ("currentResolution");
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

	/// <summary>
	/// Hides the resolution, cursor and windowed controls and swaps the info button for its mobile
	/// variant; Start does not call it.
	/// </summary>
	public void RemoveStandaloneOptions () {
		nextResolution.gameObject.SetActive (false);
		previousResolution.gameObject.SetActive (false);
		resolution.gameObject.SetActive (false);
		cursorToggle.gameObject.SetActive (false);
		cursorText.SetActive (false);
		windowed.gameObject.SetActive (false);
		windowedText.SetActive (false);
		infoButton.SetActive (false);
		infoButtonMobile.SetActive (true);
	}

	private void CheckWindowedMode() {
		if (Screen.fullScreen) {
			windowed.isOn = false;
		} else {
			windowed.isOn = true;
		}
	}

	/// <summary>
	/// Flips showMain and stores it as "True" or "False" for Start to parse; returns the new toggle
	/// state.
	/// </summary>
	private bool SetCursorMode () {
		CursorManager.Instance.showMain = !CursorManager.Instance.showMain;
		SaveManager.Instance.SaveString ("CursorMode", CursorManager.Instance.showMain.ToString ());
		return !CursorManager.Instance.showMain;
	}

	/// <summary>
	/// The panel is destroyed rather than hidden, so reopening it creates a new instance whose
	/// Start runs the whole setup again.
	/// </summary>
	public void UnPauseGame () {
		Debug.Log ("Application unpaused!");
		GameManager.Instance.SetGamePauseStatus (false);
		Destroy (gameObject);
	}

	/// <summary>
	/// Resets a profile whose tutorial flag is false; otherwise marks it saved and writes it, then
	/// saves SaveManager before MainMenu loads.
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
		GameObject aboutPanel = Instantiate (Resources.Load ("UI/AboutPanel")) as GameObject;
		aboutPanel.transform.SetParent (this.transform.parent, false);
	}

	private bool SetWindowMode() {
		Screen.fullScreen = !Screen.fullScreen;
		return Screen.fullScreen;
	}
	
	public void NextLanguage () {
		LocalizationManager.Instance.NextLanguage ();
	}

	public void PreviousLanguage () {
		LocalizationManager.Instance.PreviousLanguage ();
	}

	/// <summary>
	/// Wraps from the last entry to "1920x1080"; an unknown saved value (index -1) also steps to
	/// "1920x1080".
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
	/// Wraps from "1920x1080" at index 0 to "800x600".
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
	/// Saves the choice and applies it at once: 1920x1080 goes fullscreen, any other size goes
	/// windowed, and the toggle is set to match.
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

	/// <summary>
	/// Matches targetName against the sliders' GameObject names to move the single sliderPS marker;
	/// unlike OptionsPanel, it has no language-label case.
	/// </summary>
	public void ShowSliderPS(string targetName) {
		if (targetName == effectsSlider.name) {
			sliderPS.SetActive (true);
			sliderPS.transform.position = effectsSlider.transform.position;
		} else if (targetName == musicSlider.name) {
			sliderPS.SetActive (true);
			sliderPS.transform.position = musicSlider.transform.position;
		} else {
			sliderPS.SetActive (false);
		}
	}
}
