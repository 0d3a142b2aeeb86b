/*
 * Singleton that parses the Steam link list in Start and then looks links up by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class SteamLinksManager : MonoBehaviour
{
    public static SteamLinksManager Instance;

    List<SteamLinks> steamLinks;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        SteamLinksParser parser = new SteamLinksParser();
        steamLinks = parser.ParseSteamLinks();
    }

    /// <summary>
    /// Linear search in which the first entry with an exactly matching name wins; an unknown name
    /// returns an empty string.
    /// </summary>
    public string GetLinkByLinkName(string linkName)
    {
        for (int i = 0; i < steamLinks.Count; i++)
        {
            if (linkName == steamLinks[i].GetName())
            {
                return steamLinks[i].GetSteamLink();
            }
        }

        return "";
    }
}
