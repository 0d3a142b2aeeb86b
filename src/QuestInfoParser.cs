/*
 * Reads the id, name and description of each quest element under the quests root of the QuestInfo
 * XML resource into QuestInfo records. They are appended to a list the parser keeps, so calling
 * ParseQuests twice returns each quest twice.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;


public class QuestInfoParser
{
    private XmlDocument _xml;
    private List<QuestInfo> questInfo = new List<QuestInfo>();

    public List<QuestInfo> ParseQuests()
    {
        var textAsset = (TextAsset)Resources.Load("Data/QuestInfo");
		_xml = new XmlDocument();
		_xml.LoadXml(textAsset.text);

        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "quests")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    // Elements with another name, and nodes without attributes such as comments,
                    // are passed over silently.
                    if (node.Name == "quest" && node.Attributes != null)
                    {
                        string id = node.Attributes["id"].Value;
                        string name = node.Attributes["name"].Value;
                        string description = node.Attributes["description"].Value;
                        var questInfoItem = new QuestInfo(id, name, description);
                        questInfo.Add(questInfoItem);
                    }
                }
            }
        }
        return questInfo;
    }
}

/// <summary>
/// Immutable text record for one quest; values are stored exactly as read, with no trimming or
/// lookup.
/// </summary>
public class QuestInfo
{
    private readonly string _questId;
    private readonly string _questName;
    private readonly string _description;

	public QuestInfo(string tempQuestId, string tempName, string tempDescription)
	{
		_questId = tempQuestId;
		_questName = tempName;
		_description = tempDescription;
	}
    public string GetQuestId()
    {
        return _questId;
    }

    public string GetName()
    {
        return _questName;
    }

    public string GetDescription()
    {
        return _description;
    }
}
