/*
 * Reads folder name and path pairs from the game folders XML resource into GameFolder records.
 * GetGameFolders is the only public entry; it parses again and returns the parser's single list
 * instance.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class GameFolderParser
{
    private XmlDocument _xml;
    private List<GameFolder> gameFolders = new List<GameFolder>();

    /// <summary>
    /// Parses again on every call, into a cleared list, so each call returns every folder once.
    /// </summary>
    public List<GameFolder> GetGameFolders()
    {
        // The same list object is returned on every call, so a list a caller kept from an earlier
        // call is cleared and refilled by this one.
        ParseGameFolders();
        return gameFolders;
    }

    private void ParseGameFolders()
    {
        var textAsset = (TextAsset)Resources.Load("Data/GameFolders");
        _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);
        // The list is cleared only after the resource has been loaded and parsed, so if loading
        // throws, the list keeps its previous contents.
        gameFolders.Clear();

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "game_folders")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "game_folder" && node.Attributes != null)
                    {
                        string folderName = node.Attributes["folderName"].Value;
                        string folderPath = node.Attributes["folderPath"].Value;
                        var gameFolder = new GameFolder(folderName, folderPath);
                        gameFolders.Add(gameFolder);
                    }
                }
            }
        }
    }
}

/// <summary>
/// Immutable name and path pair; neither value is checked or normalised.
/// </summary>
public class GameFolder
{
    private readonly string _folderName;
    private readonly string _folderPath;

    public GameFolder(string tempFolderName, string tempFolderPath)
    {
        _folderName = tempFolderName;
        _folderPath = tempFolderPath;
    }

    public string GetFolderName()
    {
        return _folderName;
    }

    public string GetFolderPath()
    {
        return _folderPath;
    }
}
