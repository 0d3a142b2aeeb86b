/*
 * Reads the cheats XML from Resources into a list of Cheat records, one per cheat element, built
 * from its id, button_key and active attributes. Each call parses the file again and appends to
 * the same list field, so a second call returns every cheat twice.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CheatParser
{
    private XmlDocument _xml;
    private List<Cheat> cheats = new List<Cheat>();
    public List<Cheat> ParseCheats()
    {
        var textAsset = (TextAsset)Resources.Load("Data/Cheats");
        _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "cheats")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    // Attributes is null for non-element children such as comments, so this check
                    // skips them along with elements of other names.
                    if (node.Name == "cheat" && node.Attributes != null)
                    {
                        string id = node.Attributes["id"].Value;
                        string buttonKey = node.Attributes["button_key"].Value;
                        // bool.Parse accepts "true" or "false" in any letter case and throws
                        // FormatException on anything else, including an empty value.
                        bool active = bool.Parse(node.Attributes["active"].Value);

                        var _cheat = new Cheat(id, buttonKey, active);
                        cheats.Add(_cheat);
                    }
                }
            }
        }
        return cheats;
    }
}

/// <summary>
/// Holds one cheat entry; all three values are fixed at construction and only read afterwards.
/// </summary>
public class Cheat
{
    private readonly string _ID;
    private readonly string _buttonKey;
    private readonly bool _active;

    public Cheat(string tempCheatID, string tempButtonKey, bool tempActive)
    {
        _ID = tempCheatID;
        _buttonKey = tempButtonKey;
        _active = tempActive;

    }

    public string GetID()
    {
        return _ID;
    }

    public string GetButtonKey()
    {
        return _buttonKey;
    }

    public bool GetActive()
    {
        return _active;
    }

}
