/*
 * Turns each cursor element in the cursors XML into a CursorInfo carrying an id, an active flag,
 * an image path and a gamepad image path. Callers receive the parser's own list instance, so a
 * later call also changes the list an earlier caller holds.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads Resources/Data/Cursors. Repeated calls append to the same list.
/// </summary>
public class CursorParser
{
    private XmlDocument _xml;
    private List<CursorInfo> cursorInfo = new List<CursorInfo>();
    public List<CursorInfo> ParseCursors()
    {
        var textAsset = (TextAsset)Resources.Load("Data/Cursors");
        _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "cursors")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    // The name test admits only cursor elements, and the null check drops nodes
                    // that have no attributes, such as comments.
                    if (node.Name == "cursor" && node.Attributes != null)
                    {
                        string id = node.Attributes["id"].Value;
                        // bool.Parse is case-insensitive but throws FormatException for anything
                        // other than true or false, so "yes" or an empty value stops the whole
                        // parse.
                        bool active = bool.Parse(node.Attributes["active"].Value);
                        string imagePath = node.Attributes["image_path"].Value;
                        // All four attributes are required; a missing one gives a null
                        // XmlAttribute, and .Value then throws NullReferenceException.
                        string gamepadImagePath = node.Attributes["gamepad_image_path"].Value;

                        var _cursorInfo = new CursorInfo(id, active, imagePath, gamepadImagePath);
                        cursorInfo.Add(_cursorInfo);
                    }
                }
            }
        }
        return cursorInfo;
    }
}

/// <summary>
/// Immutable record of one cursor entry; each getter returns its constructor argument unchanged.
/// </summary>
public class CursorInfo
{
    private readonly string _cursorID;
    private readonly bool _cursorActive;
    private readonly string _cursorImagePath;
    private readonly string _gamepadCursorImagePath;

    public CursorInfo(string tempCursorID, bool tempCursorActive, string tempCursorImagePath, string tempGamepadCursorImage)
    {
        _cursorID = tempCursorID;
        _cursorActive = tempCursorActive;
        _cursorImagePath = tempCursorImagePath;
        _gamepadCursorImagePath = tempGamepadCursorImage;
    }

    public string GetID()
    {
        return _cursorID;
    }

    public bool GetActive()
    {
        return _cursorActive;
    }

    public string GetCursorImagePath()
    {
        return _cursorImagePath;
    }

    public string GetGamepadCursorImagePath()
    {
        return _gamepadCursorImagePath;
    }

}
