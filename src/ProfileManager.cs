using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Persistent singleton holding the saved profiles and the one being played. Profiles are written
/// with BinaryFormatter to their own file, beside SaveManager's.
/// </summary>
public class ProfileManager : MonoBehaviour
{
    public static ProfileManager Instance;

    public string profilesDataPath;

    public List<ProfileData> profiles = new List<ProfileData>();
    public ProfileData currentProfile = new ProfileData();

    // The location states always belong to the current profile.
    public Loc01States loc01States { get { return currentProfile.loc01States; } }
    public Loc02States loc02States { get { return currentProfile.loc02States; } }
    public Loc03States loc03States { get { return currentProfile.loc03States; } }
    public Loc04States loc04States { get { return currentProfile.loc04States; } }
    public Loc05States loc05States { get { return currentProfile.loc05States; } }
    public Loc06States loc06States { get { return currentProfile.loc06States; } }
    public Loc07States loc07States { get { return currentProfile.loc07States; } }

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

        profilesDataPath = Path.Combine(Application.persistentDataPath, "_profiles.gd");
    }

    /// <summary>
    /// Called by the main menu: reads the saved profiles and starts a fresh current profile, so an
    /// empty slot begins a new game. Then the quests and items are loaded for it.
    /// </summary>
    public void Load()
    {
        if (File.Exists(profilesDataPath))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (FileStream file = File.Open(profilesDataPath, FileMode.Open))
            {
                profiles = (List<ProfileData>)bf.Deserialize(file);
            }
            Debug.Log("<color=cyan>--------------Profiles Loaded: " + profiles.Count + "-----------------</color>");
        }

        currentProfile = new ProfileData();
        LoadQuestsAndItems();
    }

    /// <summary>
    /// Starts a new profile under the name typed in the profile builder.
    /// </summary>
    public void CreateProfile(string profileName)
    {
        currentProfile = new ProfileData(profileName);
        LoadQuestsAndItems();
    }

    public void ChangeCurrentProfileByName(string profileName)
    {
        for (int i = 0; i < profiles.Count; i++)
        {
            if (profiles[i].GetName() == profileName)
            {
                currentProfile = profiles[i];
            }
        }
        Debug.Log("Current Profile: " + currentProfile.GetName());
        LoadQuestsAndItems();
    }

    public void DeleteProfile(string profileName)
    {
        for (int i = 0; i < profiles.Count; i++)
        {
            if (profiles[i].GetName() == profileName)
            {
                profiles.RemoveAt(i);
                break;
            }
        }
        SaveProfiles();
    }

    public List<ProfileData> GetProfiles()
    {
        return profiles;
    }

    void LoadQuestsAndItems()
    {
        Journal.Instance.Load();
        Inventory.Instance.Load();
    }

    /// <summary>
    /// Stores the journal's quests and the inventory's items in the current profile, adds it to
    /// the list if it is new, and writes every profile to disk.
    /// </summary>
    public void SaveProfileData()
    {
        currentProfile.SaveQuests(Journal.Instance.GetQuestList());
        currentProfile.SaveInventoryItems(Inventory.Instance.GetItemList());
        currentProfile.dateTime = DateTime.Now;

        if (!profiles.Contains(currentProfile))
        {
            // Slots find a profile by its name, so a new one with no name or a taken one gets a number.
            string typedName = currentProfile.name;
            for (int i = 1; currentProfile.name == "" || profiles.Exists(p => p.GetName() == currentProfile.name); i++)
                currentProfile.name = typedName + i;
            profiles.Add(currentProfile);
        }

        SaveProfiles();
    }

    void SaveProfiles()
    {
        BinaryFormatter bf = new BinaryFormatter();
        using (FileStream file = File.Create(profilesDataPath))
        {
            bf.Serialize(file, profiles);
        }
        Debug.Log("<color=magenta>-----------------Profiles Saved-----------------</color>");
    }

    /// <summary>
    /// Drops the unsaved progress of the current profile (the tutorial was not finished).
    /// </summary>
    public void ResetAll()
    {
        currentProfile = new ProfileData();
        Journal.Instance.ResetAllQuests();
        Inventory.Instance.ResetItems();
    }

    public bool HasKey(string key)
    {
        return currentProfile.HasKey(key);
    }

    public string GetString(string key)
    {
        return currentProfile.GetString(key);
    }

    public void SaveString(string key, string value)
    {
        currentProfile.SaveString(key, value);
    }

    public string GetScene()
    {
        return currentProfile.GetScene();
    }

    public void SetScene(string scene)
    {
        currentProfile.SetScene(scene);
    }

    public void AddPercents()
    {
        currentProfile.percents++;
    }

    public int GetBerries()
    {
        return currentProfile.berries;
    }

    public void AddBerrie()
    {
        currentProfile.berries++;
    }

    public bool GetDarkMode()
    {
        return currentProfile.darkMode;
    }

    public void SetDarkMode(bool value)
    {
        currentProfile.darkMode = value;
    }

    public List<Quest> GetQuests()
    {
        return currentProfile.GetQuests();
    }

    public List<InventoryItem> GetInventoryItems()
    {
        return currentProfile.GetInventoryItems();
    }
}
