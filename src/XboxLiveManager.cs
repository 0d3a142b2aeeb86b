/*
 * Persistent singleton that holds the stat names, the storage names, the current rich presence and
 * the debug text used for Xbox Live, along with an XboxSaveManager instance.
 */
using UnityEngine;

public class XboxLiveManager : MonoBehaviour
{
    public static XboxLiveManager Instance;

    /// <summary>
    /// The stat identifiers are public strings, so values set in the Inspector override these
    /// defaults.
    /// </summary>
    public string berriesCollectedStatName = "RASP_COUNT";
    public string timeInGameStatName = "GTIME_COUNT";
    public string itemsCollectedStatName = "ITEM_COUNT";
    public string mgDoneStatName = "PUZZLE_T_COUNT";
    public string mgSkipStatName = "PUZZLE_F_COUNT";
    public string achievementsCountStatName = "ACH_COUNT";
    public string chaptersDoneStatName = "CHAP_COUNT";

    public string profilesXboxStorage;
    public string saveDataXboxStorage;

    public string currentPresence = "";
    public string debugText = "";

    /// <summary>
    /// The field initializer creates this on every instance, including duplicates that Awake then
    /// destroys.
    /// </summary>
    XboxSaveManager m_saveManager = new XboxSaveManager();

    private void Awake()
    {
        // Later copies destroy themselves and return, so only the first instance is made to
        // survive scene loads.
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
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnGUI()
    {
    }

    async void SignIn()
    {
        
    }

    void SetUpStatisticManager()
    {
        
    }

    void SetUpSocialManager()
    {
        
    }

    public async void SetUpSaveSystem()
    {
        
    }

    public void UpdateStats()
    {
        
    }

    public async void UnlockAchievement(string achievementID)
    {
        
    }

    public async void DebugAchievementStatus(string achievementID)
    {
        
    }

    public async void UpdateRichPresence(string presence)
    {
        // This async void method contains no await, so it runs synchronously and currentPresence
        // is set before the call returns.
        currentPresence = presence;
    }

    public async void SaveData(string nameOfSaveData, string dataToSave)
    {

    }

    public async void LoadData(string dataToLoad)
    {
        
    }
}
