using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Persistent singleton for the extra folders of the collection edition (Data/GameFolders). A
/// folder's path is relative: it ships inside the data folder and is moved next to it, into the
/// game's root, where the options panel opens it.
/// </summary>
public class GameFoldersManager : MonoBehaviour
{
    public static GameFoldersManager Instance;

    private List<GameFolder> gameFolders = new List<GameFolder>();

    void Awake()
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

        GameFolderParser parser = new GameFolderParser();
        gameFolders = parser.GetGameFolders();
    }

    /// <summary>
    /// Returns the first exact-name match, or an empty string if none matches.
    /// </summary>
    public string GetGameFolderPathByName(string folderName)
    {
        for (int i = 0; i < gameFolders.Count; i++)
        {
            if (folderName == gameFolders[i].GetFolderName())
            {
                return gameFolders[i].GetFolderPath();
            }
        }

        return "";
    }

    /// <summary>
    /// Moves the folder from the data folder to the root. It runs at every main menu start, so
    /// once the folder has been moved there is nothing left to move.
    /// </summary>
    public void MoveFolderToRoot(string folderName)
    {
        string folderPath = GetGameFolderPathByName(folderName);
        string sourcePath = Path.Combine(Application.dataPath, folderPath);
        // The root is the parent of the data folder, where OptionsPanel opens it.
        string targetPath = Path.Combine(Path.GetDirectoryName(Application.dataPath), folderPath);

        if (Directory.Exists(sourcePath) && !Directory.Exists(targetPath))
        {
            Directory.Move(sourcePath, targetPath);
            Debug.Log("GAME FOLDERS: " + folderName + " moved to " + targetPath);
        }
    }
}
