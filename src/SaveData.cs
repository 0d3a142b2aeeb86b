/*
 * Key-value save store with separate string and integer tables, plus an achievements list and a
 * save counter. The counter lets two copies of the data be compared to find the newer one.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData
{
    public int saveIndex;
    public string platform= "";

    private Dictionary<string, string> keysString = new Dictionary<string, string>();
    private Dictionary<string, int> keysInt = new Dictionary<string, int>();


    public List<string> achievements = new List<string>();

    public void Save(List<string> tempAchievements)
    {
        // Stores the caller's list reference itself, so later changes the caller makes to that
        // list show up here.
        achievements = tempAchievements;
    }

    public List<string> GetAchievements()
    {
        return achievements;
    }

    public void UpdateSaveIndex()
    {
        saveIndex++;
    }

    /// <summary>
    /// Inserts a new key or overwrites an existing one, so a duplicate key never throws.
    /// </summary>
    public void SaveString(string key, string value)
    {
        if (!keysString.ContainsKey(key))
        {
            keysString.Add(key, value);
        }
        else
        {
            keysString[key] = value;
        }
    }

    public void SaveInt(string key, int value)
    {
        if (!keysInt.ContainsKey(key))
        {
            keysInt.Add(key, value);
        }
        else
        {
            keysInt[key] = value;
        }
    }

    /// <summary>
    /// A missing key returns 0, the same as a stored 0; HasKey tells the two apart.
    /// </summary>
    public int GetInt(string key)
    {
        if (keysInt.ContainsKey(key))
            return keysInt[key];
        else
            return 0;
    }

    public string GetString(string key)
    {
        if (keysString.ContainsKey(key))
            return keysString[key];
        else
            return "";
    }

    /// <summary>
    /// True when the key exists in either table, so it cannot tell a string entry from an integer
    /// one.
    /// </summary>
    public bool HasKey(string key)
    {
        if (keysString.ContainsKey(key))
            return true;
        if (keysInt.ContainsKey(key))
            return true;

        return false;
    }

}
