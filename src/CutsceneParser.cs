/*
 * Builds a list of Cutscene records from the cutscenes XML resource, one per cutscene element.
 * Each record describes a single step: its location and step number, a time value, text,
 * background, character, whether it is the player's line, and voice, music, achievement, area
 * effect and camera effect names. Parsing appends to a list held by the parser, so repeated calls
 * accumulate entries. The list follows document order; nothing here sorts by step or groups by
 * location.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CutsceneParser
{
    private XmlDocument _xml;
    private List<Cutscene> cutscenes = new List<Cutscene>();

    public List<Cutscene> ParseCutscene()
    {
        var textAsset = (TextAsset)Resources.Load("Data/Cutscenes");
        _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "cutscenes")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "cutscene" && node.Attributes != null)
                    {
                        // All twelve attributes must be present on every element. A missing one
                        // makes .Value throw NullReferenceException and ends the loop, while
                        // entries already added stay in the list.
                        string location = node.Attributes["location"].Value;
                        // step and time must be integer text: "3" parses, while "3.5" or an empty
                        // value throws FormatException.
                        int step = int.Parse(node.Attributes["step"].Value);
                        int time = int.Parse(node.Attributes["time"].Value);
                        string text = node.Attributes["text"].Value;
                        string background = node.Attributes["background"].Value;
                        string character = node.Attributes["character"].Value;
                        // bool.Parse ignores case, so "True" and "false" both parse; any other
                        // text throws.
                        bool playerLine = bool.Parse(node.Attributes["playerLine"].Value);
                        string voice = node.Attributes["voice"].Value;
                        string music = node.Attributes["music"].Value;
                        string steam_achivement = node.Attributes["steam_achivement"].Value;
                        string areaFx = node.Attributes["areaFx"].Value;
                        string cameraFx = node.Attributes["cameraFx"].Value;

                        var _cutscene = new Cutscene(location, step, time, text, background, character, playerLine, voice, music, steam_achivement, areaFx, cameraFx);
                        cutscenes.Add(_cutscene);
                    }
                }
            }
        }
        return cutscenes;
    }
}

/// <summary>
/// Immutable holder for one cutscene step; each getter returns the matching constructor argument
/// without conversion.
/// </summary>
public class Cutscene
{
    private readonly string _location;
    private readonly int _step;
    private readonly int _time;
    private readonly string _text;
    private readonly string _background;
    private readonly string _character;
    private readonly bool _playerLine;
    private readonly string _voice;
    private readonly string _music;
    private readonly string _steam_achivement;
    private readonly string _areaFx;
    private readonly string _cameraFx;

    /// <summary>
    /// Arguments must follow the parser's order. Most parameters are strings, so swapping two of
    /// them still compiles but stores the values in the wrong fields.
    /// </summary>
    public Cutscene(string tempLocation, int tempStep, int tempTime, string tempText, string tempBackground, string tempCharacter, bool tempPlayerLine, string tempVoice,
        string tempMusic, string tempSteamAchivement, string tempAreaFx, string tempCameraFx)
    {
        _location = tempLocation;
        _step = tempStep;
        _time = tempTime;
        _text = tempText;
        _background = tempBackground;
        _character = tempCharacter;
        _playerLine = tempPlayerLine;
        _voice = tempVoice;
        _music = tempMusic;
        _steam_achivement = tempSteamAchivement;
        _areaFx = tempAreaFx;
        _cameraFx = tempCameraFx;
    }

    public string GetLocation()
    {
        return _location;
    }

    public int GetStep()
    {
        return _step;
    }

    public int GetTime()
    {
        return _time;
    }

    public string GetText()
    {
        return _text;
    }

    public string GetBackground()
    {
        return _background;
    }

    public string GetCharacter()
    {
        return _character;
    }

    public bool GetPlayerLine()
    {
        return _playerLine;
    }

    public string GetVoice()
    {
        return _voice;
    }

    public string GetMusic()
    {
        return _music;
    }

    public string GetSteamAchivement()
    {
        return _steam_achivement;
    }

    public string GetAreaFx()
    {
        return _areaFx;
    }

    public string GetCameraFx()
    {
        return _cameraFx;
    }

}
