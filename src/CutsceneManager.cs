/*
 * Plays a cutscene described as data rows, one row per location and step. Start stops the game's
 * music, resolves the location, loads its character and background sprites, parses the rows, then
 * shows step 1. Each Next increments step, finds the row for that location and step, and applies
 * its timer, achievement, music, voice, area, camera and character animations and text. Steps
 * advance on background clicks or, with slideByTime, when the row's timer runs out; when no row is
 * left it fades out and loads the next scene, marking the cutscene watched in the profile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CutsceneManager : MonoBehaviour
{
    public static  CutsceneManager Instance;

    public bool slideByTime; // Do we need to slide automatically by time?

    /// <summary>
    /// Replaced in Setup by the profile scene or the fake cutscene name; used both to match rows
    /// and to build resource paths.
    /// </summary>
    string loc = "Loc01";
    public List<Cutscene> cutscenes = new List<Cutscene>();

    /// <summary>
    /// Upper bound on the cutscene music volume, applied in SetupAudio.
    /// </summary>
    float maximumBackgroundMusicVolume = 0.04f;

    /// <summary>
    /// Next increments step before the lookup, so the first row shown is step 1.
    /// </summary>
    int step = 0;
    int click = 0;
    bool ended;

    /// <summary>
    /// Name of the bool last set true on each animator, so the next row can switch it off before
    /// turning its own on.
    /// </summary>
    string lastAreaAnimation = "";
    string lastCharacterAnimation = "";
    string lastCameraAnimation = "";

    [Header("Animators")]
    public Animator animCharacter;
    public Animator animCamera;
    public Animator animArea;
    public Animator animFakeBackground;

    [Header("Game Objects")]
    public GameObject skip;
    public GameObject xBoxSkipImage;
    public GameObject character;
    public AudioSource audioSourceBackground;
    public AudioSource audioSourceSingle;
    public SpriteRenderer backgroundImage;
    public Button background;

    public GameObject textBox;
    public Text text;

    [Header("Create Text By Time")] // Creamos un header que nos servirá para asignar el tiempo entre letra y letra
    char[] currentLetters;
    int currentIndex;
    [Header("Timer")]
    public float fillTime = 0.005f; // Tiempo para llenar el caretaker por cada letra
    /// <summary>
    /// Create overwrites this with each row's time and WaitNext counts it down.
    /// </summary>
    public float fillTimeForSlide = 3f; // Tiempo para llenar el caretaker para poder mostrar siguiente sentenica

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

	private void Start()
	{
        // Gameplay music is flagged off for the cutscene; LoadScene sets the flag back before
        // leaving.
        SoundManager.Instance.isPlayGameplay = false;
        xBoxSkipImage.SetActive(GamepadManager.Instance.gamepadExist);
        // Order matters: Setup fixes loc and the click listener, ParseCutscene fills the rows, and
        // only then can Next find step 1 for that location.
        Setup();
        ParseCutscene();
        Next();
    }

    // Llamamos al parser para completar la lista de cutscene
    void ParseCutscene()
    {
        CutsceneParser cutsceneParser = new CutsceneParser();
        cutscenes = cutsceneParser.ParseCutscene();
    }

	// Setup for the cutscene according to the location
	void Setup()
	{
        // A real cutscene plays for the profile's current scene; a fake one plays GameManager's
        // fakeCutsceneName and later returns to the main menu without saving.
        if (!GameManager.Instance.fakeCutscene)
            loc = ProfileManager.Instance.GetScene();
        else
            loc = GameManager.Instance.fakeCutsceneName;
        SetupAudio();
        // Traemos el prefab a la escena dependiendo de la locacion
        if(loc == "Loc05")
            character.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cutscenes/" + "Loc07character");
        else if(loc == "Loc06") // La 06 es la 02
            character.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cutscenes/" + "Loc02character");
        else
            character.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cutscenes/" + loc + "character");
        // The background always follows loc itself: Loc05 uses the Loc07character sprite but
        // Loc05background.
        backgroundImage.sprite = Resources.Load<Sprite>("Cutscenes/" + loc + "background");
        // Clicks on the background button go to Click.
        background.onClick.AddListener(Click);
        Debug.Log("Cutscene: " + loc);
        Debug.Log("Fake Cutscene: " + GameManager.Instance.fakeCutscene);
    }

    void SetupAudio()
	{
        // Music volume is the smaller of the player's music volume and 0.04: 0.5 gives 0.04, while
        // 0.02 stays 0.02. Voice volume follows the effects source, and the game's music and
        // gameplay sources are stopped.
        if(SoundManager.Instance.musicVolume < maximumBackgroundMusicVolume)
            audioSourceBackground.volume = SoundManager.Instance.musicVolume;
        else
            audioSourceBackground.volume = maximumBackgroundMusicVolume;
        audioSourceSingle.volume = SoundManager.Instance.effectsSource.volume;
        SoundManager.Instance.musicSource.Stop();
        SoundManager.Instance.gameplaySource.Stop();
    }

    private void Update()
    {
        if (slideByTime) // Lógica para esperar cierto tiempo y llamar a la siguiente sentencia
        {
            WaitNext();
        }
    }

    void WaitNext()
    {
        // Counts the current row's time down each frame; at zero Next applies the next row, which
        // resets the timer, or ends the cutscene, after which Next returns at once every frame.
        fillTimeForSlide -= Time.deltaTime;
        if(fillTimeForSlide <= 0)
        {
            Next();
        }
    }

    public void Click()
    {
        // In the Final location clicks neither advance nor show skip, so only the timer can move
        // it on; elsewhere each click advances one step and the skip button appears from the third
        // click.
        click++;
        if (loc != "Final")
        {
            Next();
            if(click > 2)
                skip.SetActive(true);
        }
    }

    void Next()
    {
        if (ended) return;
        step++;
        int cutsceneIndex = GetCutsceneIndex();
        // 999 means no row matches this location and step, so the cutscene is over: fade out and
        // load the next scene after 4 seconds, once; later clicks and timers do nothing.
        if (cutsceneIndex == 999)
        {
            ended = true;
            CreateFX();
            StartCoroutine(WaitThenLoad());
        }
        else
            Create(cutsceneIndex);
        Debug.Log("Cutscene Step:" + step);
    }

    public void CreateFX()
    {
        FXManager.Instance.CreateFadeIn();
        FXManager.Instance.CreateBlurIn();
    }
    private IEnumerator WaitThenLoad()
    {
        yield return new WaitForSeconds(4f);
        LoadScene();
    }

    public void LoadScene()
    {
        SoundManager.Instance.isPlayGameplay = true;
        if (!GameManager.Instance.fakeCutscene)
        {
            Debug.Log(ProfileManager.Instance.currentProfile);
            Debug.Log(ProfileManager.Instance.GetScene());
            ProfileManager.Instance.SaveString(loc + "Cutscene", "Watched");
            if (ProfileManager.Instance.GetScene() == "Final")
            {
                // After the ending, the profile is reset to Loc01 and saved before returning to the menu.
                ProfileManager.Instance.SetScene("Loc01");
                ProfileManager.Instance.SaveProfileData();
                SceneManager.LoadScene("MainMenu");
            }
            else
            {
                SceneManager.LoadScene(ProfileManager.Instance.GetScene());
            }
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    void Create(int index)
    {
        // Applies one row in a fixed order; its time becomes the new countdown for WaitNext.
        fillTimeForSlide = cutscenes[index].GetTime();
        CreateSteamAchivement(cutscenes[index].GetSteamAchivement());
        ChangeBackgroundMusic(cutscenes[index].GetMusic());
        PlayAudioFile(cutscenes[index].GetVoice());
        CreateAreaFX(cutscenes[index].GetAreaFx());
        CreateCameraAnimation(cutscenes[index].GetCameraFx());
        CreateCharacterAnimation(cutscenes[index].GetCharacter());
        CreateText(cutscenes[index].GetText(), cutscenes[index].GetPlayerLine());
    }

    void CreateText(string line, bool playerLine)
    {
        // Non-empty values are localization keys; player lines are yellow, others white, and an
        // empty key clears the text box.
        if (line != "")
        {
            text.text = LocalizationManager.Instance.GetString(line);
            if (playerLine)
                text.color = Color.yellow;
            else
                text.color = Color.white;
        }
        else if (line == "")
        {
            text.text = "";
        }
    }

    // If we need to change the background, it will be with these lines. 
    void CreateBackground(string value)
    {
        // Loads from a per-location subfolder, Cutscenes/<loc>/<value>, unlike the Setup sprites,
        // which sit directly in Cutscenes.
        backgroundImage.sprite = Resources.Load<Sprite>("Cutscenes/" + loc + "/" + value);
    }

    void CreateSteamAchivement(string value)
    {
        // An empty value unlocks nothing. "fake" calls CutsceneFakeAchivement instead of
        // AchievementManager, "sequence1" unlocks 11 names and "sequence2" unlocks 24 in one step,
        // and any other value is unlocked as a single achievement name.
        if (value != "")
        {
            if (value == "fake")
            {
                CutsceneFakeAchivement.Instance.ShowAchievement();
            }
            else if (value == "sequence1")
            {
                string[] achievementSequece = { "ACHIEVEMENT_2_1" ,
                                                "ACHIEVEMENT_2_2",
                                                "ACHIEVEMENT_2_3",
                                                "ACHIEVEMENT_2_4",
                                                "ACHIEVEMENT_2_5",
                                                "ACHIEVEMENT_2_6",
                                                "ACHIEVEMENT_2_7",
                                                "ACHIEVEMENT_2_8",
                                                "ACHIEVEMENT_2_9",
                                                "ACHIEVEMENT_3_0",
                                                "ACHIEVEMENT_3_1"
                };
                foreach (string name in achievementSequece)
                {
                    Debug.Log("<color=#90ba3c>" + name + "</color>");
                    AchievementManager.Instance.UnlockAchievement(name);
                }
                return;
            }
            else if (value == "sequence2")
            {
                string[] achievementSequece = { "ACHIEVEMENT_3_3",
                                                "ACHIEVEMENT_3_4",
                                                "ACHIEVEMENT_3_5",
                                                "ACHIEVEMENT_3_6",
                                                "ACHIEVEMENT_3_7",
                                                "ACHIEVEMENT_3_8",
                                                "ACHIEVEMENT_3_9",
                                                "ACHIEVEMENT_4_0",
                                                "ACHIEVEMENT_4_1",
                                                "ACHIEVEMENT_4_2",
                                                "ACHIEVEMENT_4_3",
                                                "ACHIEVEMENT_4_4",
                                                "ACHIEVEMENT_4_5",
                                                "ACHIEVEMENT_4_6",
                                                "ACHIEVEMENT_4_7",
                                                "ACHIEVEMENT_4_8",
                                                "ACHIEVEMENT_4_9",
                                                "ACHIEVEMENT_5_0",
                                                "ACHIEVEMENT_5_1",
                                                "ACHIEVEMENT_5_2",
                                                "ACHIEVEMENT_5_3",
                                                "ACHIEVEMENT_5_4",
                                                "ACHIEVEMENT_5_5",
                                                "ACHIEVEMENT_5_6",
                };
                foreach (string name in achievementSequece)
                {
                    Debug.Log("<color=#90ba3c>" + name + "</color>");
                    AchievementManager.Instance.UnlockAchievement(name);
                }
                return;
            }
            else
            {
                Debug.Log("<color=#90ba3c>" + value + "</color>");
                AchievementManager.Instance.UnlockAchievement(value);
            }
        }
    }

    void CreateAreaFX(string value)
    {
        // The previous area bool is cleared first. FadeIn, EyeFX and the two fake-background
        // values are never stored as lastAreaAnimation, so the next row does not switch them off;
        // FadeIn also starts a blur with a delay of 3, and the fake-background values drive a
        // separate animator's Show bool.
        if (lastAreaAnimation != "")
            animArea.SetBool(lastAreaAnimation, false);
        if (value != "")
        {
            if (value == "FadeIn")
            {
                animArea.SetBool(value, true);
                FXManager.Instance.CreateBlurInWithDelay(3);
            }
            else if (value == "EyeFX")
            {
                FXManager.Instance.CreateFadeIn();
                FXManager.Instance.CreateBlurIn();
            }
            else if (value == "loc05_show_fake_back")
            {
                animFakeBackground.SetBool("Show", true);
            }
            else if (value == "loc05_hide_fake_back")
            {
                animFakeBackground.SetBool("Show", false);
            }
            else
            {
                lastAreaAnimation = value;
                animArea.SetBool(value, true);
            }
        }
    }
    /// <summary>
    /// Same pattern as the area animator: clear the previous bool, then set and remember the new
    /// one; an empty value leaves none set.
    /// </summary>
    void CreateCharacterAnimation(string value)
    {
        if (lastCharacterAnimation != "")
            animCharacter.SetBool(lastCharacterAnimation, false);
        if (value != "")
        {
            lastCharacterAnimation = value;
            animCharacter.SetBool(value, true);
        }
    }

    void CreateCameraAnimation(string value)
    {
        if (lastCameraAnimation != "")
            animCamera.SetBool(lastCameraAnimation, false);
        if (value != "")
        {
            lastCameraAnimation = value;
            animCamera.SetBool(value, true);
        }
    }

    public void PlayAudioFile(string audioName)
    {
        // Stopping first cuts off the previous voice line so that two lines never overlap; clips
        // load from Cutscenes/<loc>/<name>.
        audioSourceSingle.Stop();
        AudioClip audio = Resources.Load<AudioClip>("Cutscenes/" + loc + "/" + audioName);
        audioSourceSingle.PlayOneShot(audio);
    }

    public void ChangeBackgroundMusic(string audioName)
    {
        // Music restarts only when the row names a different clip, so rows that repeat a name keep
        // it playing; an empty name stops the music. Clips load from Cutscenes/Music.
        if(audioName != audioSourceBackground.clip.name)
        {
            if (audioName == "")
            {
                audioSourceBackground.Stop();
            }
            else
            {
                audioSourceBackground.clip = Resources.Load<AudioClip>("Cutscenes/Music/" + audioName);
                audioSourceBackground.Play();
            }
        }
    }

    int GetCutsceneIndex()
    {
        // Linear scan; if two rows share a location and step, the first one wins.
        for(int i = 0; i < cutscenes.Count; i++)
        {
            if(cutscenes[i].GetLocation() == loc && cutscenes[i].GetStep() == step)
            {
                return i;
            }
        }
        return 999;
    }

	/// <summary>
	/// Typewriter timer: counts fillTime down on each call and, at zero, PlaceLetter appends one
	/// character and resets fillTime to 0.005 seconds.
	/// </summary>
	void WaitThenPlaceLetter()
	{
        Debug.Log(fillTime);
        fillTime -= Time.deltaTime;
        if (fillTime <= 0)
            PlaceLetter();
    }

    void PlaceLetter()
    {
        try
        {
            // Stops appending once currentIndex reaches the end; if currentLetters is null, the
            // check throws and the catch only logs it.
            if (currentLetters.Length > 0 && currentIndex < currentLetters.Length)
            {
                text.text += currentLetters[currentIndex].ToString();
                currentIndex++;
                fillTime = 0.005f;
            }
        }
        catch (Exception e)
        {
            Debug.Log("Error: "+ e);
        }
    }
}
