/*
 * Loads name and link pairs from the steam_link elements under the steam_links root of the
 * SteamLinks XML resource into SteamLinks records. Results are appended to a list field, so each
 * extra call adds the links again.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class SteamLinksParser
{
    private XmlDocument _xml;
    private List<SteamLinks> steamList = new List<SteamLinks>();

    public List<SteamLinks> ParseSteamLinks()
    {
        var textAsset = (TextAsset)Resources.Load("Data/SteamLinks");
        _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "steam_links")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "steam_link" && node.Attributes != null)
                    {
                        // Both attributes are required, and the link text is stored as read, with
                        // no check of its form.
                        string name = node.Attributes["name"].Value;
                        string link = node.Attributes["link"].Value;
                        var SteamLinks = new SteamLinks(name, link);
                        steamList.Add(SteamLinks);
                    }
                }
            }
        }
        return steamList;
    }
}
/// <summary>
/// Immutable pair of a name and a link string, returned unchanged by the getters.
/// </summary>
public class SteamLinks
{
    private readonly string _name;
    private readonly string _steamLink;

    public SteamLinks(string tempName, string tempSteamLink)
    {
        _name = tempName;
        _steamLink = tempSteamLink;
    }

    public string GetName()
    {
        return _name;
    }

    public string GetSteamLink()
    {
        return _steamLink;
    }
}
