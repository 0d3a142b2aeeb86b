using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton for the game's state flags (window, mini-game, pause), the play
/// statistics and the move to the next location.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    [Header("Edition")]
    public bool demo;
    public bool collectionEdition;
    public bool ratePanelActive;

    [Header("Cutscenes")]
    public bool returnAfterCutscene;
    public bool fakeCutscene;
    public string fakeCutsceneName = "";

    private bool windowStatus;
    private bool mgStatus;
    private bool pauseStatus;

    // Play time saved by earlier runs, in seconds.
    private int inGameTime;

    // Locations in play order; the chapter screen is shown before each of them.
    private List<string> levels = new List<string> { "Loc01", "Loc02", "Loc03", "Loc04", "Loc05", "Loc06", "Loc07", "Final" };

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void Start()
    {
        inGameTime = SaveManager.Instance.GetInt("inGameTime");
    }

    // A new scene opens with no window, no mini-game and no pause (the pause menu can leave for
    // the main menu while paused).
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        SetWindowStatus(false);
        SetMGStatus(false);
        SetGamePauseStatus(false);
    }

    public bool GetWindowStatus()
    {
        return windowStatus;
    }

    public void SetWindowStatus(bool value)
    {
        windowStatus = value;
    }

    public void SetMGStatus(bool value)
    {
        mgStatus = value;
    }

    /// <summary>
    /// Pause stops game time, and with it every WaitForSeconds.
    /// </summary>
    public void SetGamePauseStatus(bool value)
    {
        pauseStatus = value;
        if (pauseStatus)
            Time.timeScale = 0f;
        else
            Time.timeScale = 1f;
    }

    public int GetFullTimeInSeconds()
    {
        return inGameTime + (int)Time.time;
    }

    public void UpdateMGDoneCount()
    {
        AddToStat(XboxLiveManager.Instance.mgDoneStatName);
    }

    public void UpdateMGSkipCount()
    {
        AddToStat(XboxLiveManager.Instance.mgSkipStatName);
    }

    public void UpdateCollectableCount()
    {
        AddToStat(XboxLiveManager.Instance.itemsCollectedStatName);
    }

    public void UpdateBerriesCount()
    {
        AddToStat(XboxLiveManager.Instance.berriesCollectedStatName);
    }

    public void UpdateAchievementsCount()
    {
        AddToStat(XboxLiveManager.Instance.achievementsCountStatName);
    }

    // Statistics are kept in SaveManager under the names XboxLiveManager gives them.
    void AddToStat(string key)
    {
        SaveManager.Instance.SaveInt(key, SaveManager.Instance.GetInt(key) + 1);
        Debug.Log(key + ": " + SaveManager.Instance.GetInt(key));
    }

    /// <summary>
    /// Saves the profile at the next location and goes there through the chapter screen, which
    /// plays that location's cutscene. After Loc07 comes "Final".
    /// </summary>
    public void LoadNextLevel()
    {
        int index = levels.IndexOf(ProfileManager.Instance.GetScene());
        ProfileManager.Instance.SetScene(levels[index + 1]);
        Debug.Log("Next Level: " + ProfileManager.Instance.GetScene());

        AddToStat(XboxLiveManager.Instance.chaptersDoneStatName);

        ProfileManager.Instance.SaveString("saved", "saved");
        ProfileManager.Instance.SaveProfileData();
        SaveManager.Instance.Save();

        SceneManager.LoadScene("Chapter");
    }

    public void CreateSmokeExplode(Transform target)
    {
        GameObject smoke = Instantiate(Resources.Load("FX/SmokeExplode")) as GameObject;
        // Placed at the target, then moved to the canvas keeping its position, so it outlives
        // the target.
        smoke.transform.SetParent(target, false);
        smoke.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);
    }
}
