using System;
using System.Collections.Generic;

/// <summary>
/// One player's saved game. BinaryFormatter keeps every field (keys, quests and items included);
/// XmlSerializer, used for the cloud copy, keeps only the public ones.
/// </summary>
[Serializable]
public class ProfileData
{
    public string name = "";
    public string scene = "Loc01";
    public int percents;
    public DateTime dateTime;
    public int berries;
    public bool darkMode;

    public Loc01States loc01States = new Loc01States();
    public Loc02States loc02States = new Loc02States();
    public Loc03States loc03States = new Loc03States();
    public Loc04States loc04States = new Loc04States();
    public Loc05States loc05States = new Loc05States();
    public Loc06States loc06States = new Loc06States();
    public Loc07States loc07States = new Loc07States();

    private Dictionary<string, string> keys = new Dictionary<string, string>();
    private List<Quest> quests = new List<Quest>();
    private List<InventoryItem> inventoryItems = new List<InventoryItem>();

    // XmlSerializer needs a parameterless constructor.
    public ProfileData()
    {
    }

    public ProfileData(string profileName)
    {
        name = profileName;
    }

    public string GetName()
    {
        return name;
    }

    public string GetScene()
    {
        return scene;
    }

    public void SetScene(string value)
    {
        scene = value;
    }

    public bool HasKey(string key)
    {
        return keys.ContainsKey(key);
    }

    public string GetString(string key)
    {
        // A missing key reads as an empty string, as in SaveData.
        if (keys.ContainsKey(key))
            return keys[key];
        else
            return "";
    }

    public void SaveString(string key, string value)
    {
        keys[key] = value;
    }

    public List<Quest> GetQuests()
    {
        return quests;
    }

    public void SaveQuests(List<Quest> tempQuests)
    {
        quests = tempQuests;
    }

    public List<InventoryItem> GetInventoryItems()
    {
        return inventoryItems;
    }

    public void SaveInventoryItems(List<InventoryItem> tempItems)
    {
        inventoryItems = tempItems;
    }
}
