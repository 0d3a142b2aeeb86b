/*
 * Turns quest elements in the Quests XML resource into Quest objects through CreateQuest,
 * splitting two comma lists and reading three flags. Results accumulate in a readonly list field;
 * readonly fixes the list instance, not its contents.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class QuestsParser
{
	private XmlDocument _xml;
	private readonly List<Quest> _quests = new List<Quest>();

	public List<Quest> ParseQuests()
	{
		var textAsset = (TextAsset)Resources.Load("Data/Quests");
		_xml = new XmlDocument();
		_xml.LoadXml(textAsset.text);

		foreach (XmlNode childNode in _xml.ChildNodes)
		{
			if (childNode.Name == "quests")
			{
				foreach (XmlNode node in childNode.ChildNodes)
				{
					if (node.Name == "quest" && node.Attributes != null)
					{
						string id = node.Attributes["id"].Value;
						string name = node.Attributes["name"].Value;
						// Split keeps empty and spaced parts: "a,b" gives two entries, "a, b"
						// gives "a" and " b", and an empty attribute gives one empty string.
						string[] items = node.Attributes["items"].Value.Split(',');
						string location = node.Attributes["location"].Value;
						bool takenStatus = false;
						// Only the exact text "true" sets a flag; any other value, including
						// "True", leaves it false.
						if (node.Attributes["takenStatus"].Value == "true")
                        {
							takenStatus = true;
                        }
						bool doneStatus = false;
						if (node.Attributes["doneStatus"].Value == "true")
						{
							doneStatus = true;
						}
						string invStatus = node.Attributes["invStatus"].Value;
						Boolean automatic = false;
						if (node.Attributes["automatic"].Value == "true")
						{
							automatic = true;
						}
						string questPrev = node.Attributes["questPrev"].Value;
						string[] slots = node.Attributes["slots"].Value.Split(',');

						var quest = new Quest();
						// doneStatus is passed before takenStatus, the reverse of the order in
						// which they are read.
						quest.CreateQuest(id, name, items, location, doneStatus, takenStatus, invStatus, automatic, questPrev, slots);
						_quests.Add(quest);
					}
				}
			}
		}
		return _quests;
	}
}
