/*
 * Persistent singleton that owns the game's SaveData. On start it moves an old save file to the
 * persistent data folder and loads it, and it saves whenever the application loses focus or quits.
 * Save raises the save index and records the play time and volumes, sends XML copies of the data
 * and profiles to XboxLiveManager, and then writes a binary file. CompareSaves takes XML copies
 * back and adopts them when their index is higher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;
    public string saveDataPath;
    private SaveData saveData = new SaveData();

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
        // Reached only by the first instance, so the surviving object keeps the loaded data across
        // scene loads.
        DontDestroyOnLoad(gameObject);

        MatchPathes();
        // Migration runs before the existence check so that a moved save is loaded on this same
        // start.
        CheckForOldSaves();
        if (File.Exists(saveDataPath))
        {
            Load();
        }
    }

    private void OnApplicationQuit()
    {
        SaveInPause(false);
    }

    private void OnApplicationFocus(bool pauseStatus)
    {
        // Unity passes true when focus is gained and false when it is lost, so SaveInPause saves
        // only on losing focus.
        SaveInPause(pauseStatus);
    }

    private void SaveInPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            // Exceptions are logged and swallowed, so a failed save does not propagate out of quit
            // or focus handling.
            try
            {
                Save();
            }
            catch (Exception e)
            {
                Debug.Log("SAVE MANAGER: ERROR WHILE SAVING. ERROR: " + e);
            }
        }
    }

    private void MatchPathes()
    {
        saveDataPath = Path.Combine(Application.persistentDataPath, "_saveData.gd");
    }

    private void CheckForOldSaves()
    {
        string depricatedSavePath = Path.Combine(Application.dataPath, "_saveData.gd");
        string depricatedSaveWinPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments).Replace("\\", "/") + "/My Games/Varenje/", "_saveData.gd");

        // Only the first old location found is migrated: the copy overwrites any file already at
        // saveDataPath, and the old file is then deleted.
        if (File.Exists(depricatedSavePath))
        {
            FileInfo fi = new FileInfo(depricatedSavePath);
            fi.CopyTo(saveDataPath, true);
            File.Delete(depricatedSavePath);
            return;
        }

        if (File.Exists(depricatedSaveWinPath))
        {
            FileInfo fi = new FileInfo(depricatedSaveWinPath);
            fi.CopyTo(saveDataPath, true);
            File.Delete(depricatedSaveWinPath);
            return;
        }
    }

    /// <summary>
    /// Copies an application-folder save to the My Games folder in Documents, creating the folders
    /// if that copy is absent. If the Documents copy then exists, the application-folder file is
    /// deleted and saveDataPath points at the copy; otherwise saveDataPath points at the
    /// application-folder path.
    /// </summary>
    private void CreateSaveForWin()
    {
        string depricatedSavePath = Path.Combine(Application.dataPath, "_saveData.gd");
        string depricatedSaveWinPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments).Replace("\\", "/") + "/My Games/Varenje/", "_saveData.gd");


        if (File.Exists(depricatedSavePath))
        {
            FileInfo fi = new FileInfo(depricatedSavePath);
            fi.CopyTo(depricatedSaveWinPath, true);
            Debug.Log("Depricated saves copy to Documents/My Games/Varenje");
        }

        if (!File.Exists(depricatedSaveWinPath))
        {
            string folderName = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments).Replace("\\", "/") + "/My Games/";
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments).Replace("\\", "/") + "/My Games/Varenje";
            Directory.CreateDirectory(Path.Combine(folderName, ""));
            Directory.CreateDirectory(Path.Combine(folderPath, ""));
        }

        if (!File.Exists(depricatedSaveWinPath))
        {
            saveDataPath = depricatedSavePath;
        }
        else
        {
            File.Delete(depricatedSavePath);
            saveDataPath = depricatedSaveWinPath;
        }
    }

    public void CompareSaves(string tempSaveDataString, string tempProfileString)
    {
        // An empty save string means there is no remote copy. Both strings are deserialized before
        // the index check, so a malformed profile string throws even when the remote copy would be
        // rejected.
        if (tempSaveDataString != "")
        {
            SaveData tempSaveData = DeserializeObject<SaveData>(tempSaveDataString);
            List<ProfileData> tempProfies = DeserializeObject<List<ProfileData>>(tempProfileString);

            // Only a strictly greater index wins: local 5 against remote 7 adopts the remote
            // profiles and data, while equal indexes keep the local ones.
            if (tempSaveData.saveIndex > saveData.saveIndex)
            {
                ProfileManager.Instance.profiles = tempProfies;
                SetSaveData(tempSaveData);
            }
        }
    }

    public void Save()
    {
        // Incrementing before serializing gives every stored copy a higher index than the one
        // before, which is what CompareSaves relies on.
        saveData.UpdateSaveIndex();
        saveData.platform = Application.platform.ToString();
        SaveInt("inGameTime", GameManager.Instance.GetFullTimeInSeconds());
        SaveString("MusicVolume", SoundManager.Instance.musicVolume.ToString());
        SaveString("EffectsVolume", SoundManager.Instance.effectsVolume.ToString());

        XboxLiveManager.Instance.UpdateStats();
        XboxLiveManager.Instance.SaveData("save_data", SerializeObject<SaveData>(saveData));
        XboxLiveManager.Instance.SaveData("profiles_data", SerializeObject<List<ProfileData>>(ProfileManager.Instance.profiles));

        // The local binary file is written last, so an exception from any earlier call leaves the
        // file unchanged.
        SaveData();
    }

    public void SaveData()
    {
        BinaryFormatter bf = new BinaryFormatter();
        using (FileStream file = File.Create(saveDataPath))
        {
            bf.Serialize(file, saveData);
        }
        Debug.Log("<color=magenta>-----------------Data Saved-----------------</color>");
    }

    public void Load()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // The binder limits which types the stream may name; any other type throws
        // SerializationException before an object is built.
        bf.Binder = new SaveDataBinder();
        using (FileStream file = File.Open(saveDataPath, FileMode.Open))
        {
            saveData = (SaveData)bf.Deserialize(file);
        }

        Debug.Log("<color=cyan>--------------Data Loaded-----------------</color>");
    }

    public string SerializeObject<T>(T toSerialize)
    {
        // The argument's runtime type is used, so a null argument throws here.
        XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
        using (StringWriter textWriter = new StringWriter())
        {
            xmlSerializer.Serialize(textWriter, toSerialize);
            return textWriter.ToString();
        }
    }

    public T DeserializeObject<T>(string toDeserialize)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
        using (StringReader textReader = new StringReader(toDeserialize))
        using (XmlReader xmlReader = XmlReader.Create(textReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
        {
            return (T)xmlSerializer.Deserialize(xmlReader);
        }
    }

    public void SetSaveData(SaveData tempSaveData)
    {
        saveData = tempSaveData;
    }

    public List<string> LoadAchievements()
    {
        return saveData.GetAchievements();
    }

    public void SaveString(string key, string value)
    {
        saveData.SaveString(key, value);
    }

    public void SaveInt(string key, int value)
    {
        saveData.SaveInt(key, value);
    }

    public int GetSaveIndex()
    {
        return saveData.saveIndex;
    }

    public int GetInt(string key)
    {
        return saveData.GetInt(key);
    }

    public string GetString(string key)
    {
        return saveData.GetString(key);
    }

    public bool HasKey(string key)
    {
        return saveData.HasKey(key);
    }

    /// <summary>
    /// Resolves each type name in the binary stream and accepts only SaveData, strings, primitives
    /// and arrays of these. It also accepts types from the core library's
    /// System.Collections.Generic whose type arguments pass the same test, such as
    /// Dictionary&lt;string, int&gt;.
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            // Falls back to SaveData by full name when the assembly-qualified lookup fails, so a
            // file whose recorded assembly name does not resolve can still load.
            if (type == null && typeName == typeof(SaveData).FullName)
                type = typeof(SaveData);

            if (type == null || !IsAllowed(type))
                throw new SerializationException("Unexpected type in save data: " + typeName);

            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type == typeof(SaveData) || type == typeof(string) || type.IsPrimitive)
                return true;

            if (type.IsArray)
                return IsAllowed(type.GetElementType());

            // List<string> passes, List<AreaInfo> fails on its argument in the loop below, and a
            // type from any other namespace or assembly fails here.
            if (type.Assembly != typeof(object).Assembly || type.Namespace != "System.Collections.Generic")
                return false;

            foreach (Type argument in type.GetGenericArguments())
            {
                if (!IsAllowed(argument))
                    return false;
            }

            return true;
        }
    }

}
