/*
 * Keeps one persistent audio player with three sources: one-shot effects, a menu music track and a
 * gameplay playlist. Sound ids map to file names through the list from SoundInfoParser, and clips
 * load from Resources under "Audio/". Each frame, Update steps any volume fade started by AudioIn.
 * While gameplay music is on, it also counts down musicLength to start the next playlist entry.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class SoundManager : MonoBehaviour {
    public static SoundManager Instance;

    private string backgroundMusic;

    public float musicVolume;
    public float effectsVolume;
    private List<SoundInfo> sounds = new List<SoundInfo>();

    [Header("Sources")]
    public AudioSource effectsSource;
    public AudioSource musicSource;
    public AudioSource gameplaySource;

    public bool isPlayGameplay;
    public float musicLength;
    public int index;

    [Header("Gameplay Source Attributes")]
    public List<string> backgroundMusicNames = new List<string>();
    public string lastGameplayMusic = "";


    [Header("Pause Between Music(in seconds)")]
    public int musicPauseSeconds;

    public bool launchFX;
    private bool audioIn;

    /// <summary>
    /// Only the first instance survives scene loads; the return stops a duplicate from reaching
    /// DontDestroyOnLoad.
    /// </summary>
    private void Awake() {
        if (Instance == null) {
            Instance = this;
        } else {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    private void Start() {
        // Parsed before any lookup in Start, since FindSound scans this list and returns an empty
        // name when the id is missing.
        sounds = ParseSounds();

        if (SaveManager.Instance.HasKey("MusicVolume"))
        {
            musicVolume = float.Parse(SaveManager.Instance.GetString("MusicVolume"));
            SetMusicVolume(musicVolume);
        }

        if (SaveManager.Instance.HasKey("EffectsVolume"))
        {
            effectsVolume = float.Parse(SaveManager.Instance.GetString("EffectsVolume"));
            SetEffectsVolume(effectsVolume);
        }

        ChangeBackgroundMusic("mm_background");
    }

    public void SetMusicPauseSeconds(int seconds) {
        musicPauseSeconds = seconds;
    }

    public List<SoundInfo> ParseSounds()
    {
        SoundInfoParser parser = new SoundInfoParser();
        return parser.ParseSounds();
    }

    /// <summary>
    /// Music volume drives both musicSource and gameplaySource, and it is not saved here.
    /// </summary>
    public void SetMusicVolume(float volume) {
        musicVolume = volume;
        musicSource.volume = musicVolume;
        gameplaySource.volume = musicVolume;
    }

    public void SetEffectsVolume(float volume) {
        effectsVolume = volume;
        effectsSource.volume = effectsVolume;
    }

    public void PlayAudioFile(string audioName) {
        AudioClip clip = Resources.Load<AudioClip>("Audio/" + FindSound(audioName));

        effectsSource.PlayOneShot(clip);
    }

    public void ChangeBackgroundMusic(string audioId) {
        backgroundMusic = audioId;

        musicSource.Stop();
        musicSource.clip = Resources.Load<AudioClip> ("Audio/" + FindSound(audioId));
        musicSource.Play();
    }

    public void ResetBackgroundMusicNames() {
        index = 0;
        backgroundMusicNames.Clear();
    }

    /// <summary>
    /// The id is read only while the playlist is empty: its file name is split on commas into
    /// backgroundMusicNames. Later calls, such as the one from WaitThenPlayAgain, just play the
    /// entry at index.
    /// </summary>
    public void ChangeGameplayMusic(string audioName) {
        if (backgroundMusicNames.Count < 1) {
            CreateBackgroundMusicNames(FindSound(audioName));
        }
        audioName = GetAudioName();
        if (audioName != "") {
            PlayGameplayMusic(audioName);
        }
    }

    /// <summary>
    /// Recomputes the countdown from the current clip, for example after SetMusicPauseSeconds,
    /// which does not do so itself.
    /// </summary>
    public void UpdateMusicPauseTime () {
        musicLength = gameplaySource.clip.length + musicPauseSeconds;
    }

    public void PlayGameplayMusic(string audioName) {
        lastGameplayMusic = audioName;

        gameplaySource.Stop();
        gameplaySource.clip = Resources.Load<AudioClip>("Audio/" + audioName);
        gameplaySource.Play();
        // A 120-second clip with musicPauseSeconds 5 gives 125. index then wraps, so three names
        // play in the order 0, 1, 2, 0.
        musicLength = gameplaySource.clip.length + musicPauseSeconds;
        index++;
        if (index == backgroundMusicNames.Count) {
            index = 0;
        }
    }

    private string GetAudioName() {
        if (backgroundMusicNames.Count > 0) {
            return backgroundMusicNames[index];
        } else {
            return "";
        }
    }

    private void CreateBackgroundMusicNames(string audioName) {
        backgroundMusicNames = audioName.Split(',').ToList();
    }

    private string FindSound(string soundId)
    { 
        for (int i = 0; i < sounds.Count; i++)
        {
            if (soundId == sounds[i].GetId())
            {
                return sounds[i].GetName();
            }
        }
        return "";
    }

    /// <summary>
    /// isPlayGameplay gates the countdown in WaitThenPlayAgain; the string overload does not set
    /// it.
    /// </summary>
    public void PlayGameplayMusic(bool value) {
        if (value) {
            isPlayGameplay = true;
            gameplaySource.Play();
        } else {
            isPlayGameplay = false;
            gameplaySource.Stop();
        }
    }

    public string GetBackgroundMusicName() {
        return backgroundMusic;
    }

    /// <summary>
    /// With true, the music volumes drop to 0 and Update raises them; with false, Update lowers
    /// them from their current level.
    /// </summary>
    public void AudioIn(bool value) {
        launchFX = true;
        audioIn = value;
        if (value) {
            musicSource.volume = 0;
            gameplaySource.volume = 0;
        }
    }

	private void Update() {
        if (launchFX) {
            if (audioIn) {
                AudioIn();
            } else {
                AudioOut();
            }
        }

        WaitThenPlayAgain();
	}

    /// <summary>
    /// The next entry starts once musicLength reaches 1 or less.
    /// </summary>
    private void WaitThenPlayAgain() {
        if (isPlayGameplay) {
            if (musicLength > 1) {
                musicLength -= Time.deltaTime;
            } else {
                ChangeGameplayMusic(lastGameplayMusic);
            }
        }
    }

    /// <summary>
    /// Raises both music volumes by 0.01 per frame until musicSource passes musicVolume, so the
    /// fade length depends on frame rate: going from 0 to 0.5 takes about 51 frames.
    /// </summary>
    private void AudioIn() {
        if(musicSource.volume <= musicVolume) {
            musicSource.volume += 0.01f;
            gameplaySource.volume += 0.01f;
        } else {
            launchFX = false;
        }
    }

    /// <summary>
    /// Lowers both by 0.01 per frame until musicSource reaches 0, then ends the fade.
    /// </summary>
    private void AudioOut() {
        if (musicSource.volume > 0) {
            musicSource.volume -= 0.01f;
            gameplaySource.volume -= 0.01f;
        } else {
            launchFX = false;
        }
    }
}
