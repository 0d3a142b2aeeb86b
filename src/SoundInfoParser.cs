/*
 * Reads the Sounds XML resource. Feature elements set the music pause length, both on this parser
 * and on SoundManager, and the elements inside sounds_list become SoundInfo id and name pairs
 * appended to the parser's list.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class SoundInfoParser
{
    private XmlDocument _xml;
    private List<SoundInfo> soundInfo = new List<SoundInfo>();
    public int musicPauseSeconds;

    public List<SoundInfo> ParseSounds()
    {
        var textAsset = (TextAsset)Resources.Load("Data/Sounds");
        _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "sounds")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    // Feature handling needs SoundManager.Instance to exist when ParseSounds runs;
                    // with several feature elements, the last value wins.
                    if(node.Attributes != null)
                    {
                        if(node.Name == "feature")
                        {
                            string pauseSeconds = node.Attributes["pause_seconds"].Value;
                            // pause_seconds must be integer text, or int.Parse throws and parsing
                            // stops.
                            musicPauseSeconds = int.Parse(pauseSeconds);
                            SoundManager.Instance.SetMusicPauseSeconds(musicPauseSeconds);
                        }
                    }

                    // Unlike the feature check, children here are taken whatever their element
                    // name, as long as they have attributes; each one needs both id and name.
                    if (node.Name == "sounds_list")
                    {
                        foreach (XmlNode nodeInside in node.ChildNodes)
                        {
                            if(nodeInside.Attributes != null)
                            {
                                string id = nodeInside.Attributes["id"].Value;
                                string name = nodeInside.Attributes["name"].Value;
                                var soundInfoItem = new SoundInfo(id, name);
                                soundInfo.Add(soundInfoItem);
                            }
                        }
                    }
                }
            }
        }
        
        return soundInfo;
    }
}

/// <summary>
/// Immutable id and name pair for one sound.
/// </summary>
public class SoundInfo
{
    private readonly string _soundId;
    private readonly string _soundName;
    
    public SoundInfo(string tempSoundId, string tempSoundName)
    {
        _soundId = tempSoundId;
        _soundName = tempSoundName;
    }
    public string GetId()
    {
        return _soundId;
    }

    public string GetName()
    {
        return _soundName;
    }
}
