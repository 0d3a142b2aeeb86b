/*
 * Persistent singleton that holds the unlocked achievement IDs. Start loads them from SaveManager.
 * UnlockAchievement records each new ID once: it saves a per-ID key and the running count, then
 * refreshes GameManager's display. ToAppStore and ToXboxLive pass an ID to a platform manager and
 * add an "M" prefix on tvOS.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class AchievementManager : MonoBehaviour
{
    public static AchievementManager Instance = null;

    public List<string> achievements = new List<string>();

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            // Returning here keeps a destroyed duplicate from also calling DontDestroyOnLoad.
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        // Replaces the list object with the saved list, so code holding the old list from
        // GetAchievements does not see this one.
        achievements = SaveManager.Instance.LoadAchievements();
    }

    public List<string> GetAchievements()
    {
        return achievements;
    }

    public void UnlockAchievement(string achievementID)
    {
        // An ID that is already present changes nothing, so the saved count always matches the
        // number of distinct IDs.
        if(achievements.Contains(achievementID) == false)
        {
            achievements.Add(achievementID);
            // The key is "a" plus the ID; for example, "ACHIEVEMENT_5_7" is saved under
            // "aACHIEVEMENT_5_7".
            SaveManager.Instance.SaveString("a"+achievementID, "Done");     
            SaveManager.Instance.SaveInt("AchievementCounter", achievements.Count);
            GameManager.Instance.UpdateAchievementsCount();
        }
    }

    public void ToSteam(string achievementID)
    {
    }

    public void ToAppStore(string achievementID)
    {
        // The ID "VARENJE" is never sent to the platform.
        if (achievementID != "VARENJE")
        {
            Debug.Log("<color=blue>Steam: Achievement Unclocked!</color>");
            Debug.Log("<color=blue>Steam Achievement ID: " + achievementID + "</color>");
            // On tvOS, "ACHIEVEMENT_5_7" is sent as "MACHIEVEMENT_5_7".
            if (Application.platform == RuntimePlatform.tvOS)
                achievementID = "M" + achievementID;

            VarenjeSocialManager.Instance.UnlockAchievement(achievementID);
        }
    }


    public void ToXboxLive(string achievementID)
    {
        Debug.Log("<color=green>XBOX: Achievement Unclocked!</color>");
        Debug.Log("<color=green>XBOX Achievement ID: " + achievementID + "</color>");

        if (Application.platform == RuntimePlatform.tvOS)
            achievementID = "M" + achievementID;

        XboxLiveManager.Instance.UnlockAchievement(achievementID);
        XboxLiveManager.Instance.DebugAchievementStatus(achievementID);
    }
}
