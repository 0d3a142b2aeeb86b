/*
 * Creates InventoryItem objects from item elements in the inventory items XML resource and fills
 * each one through CreateItem. The objects are appended to a list the parser keeps across calls.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class InventoryItemsParser
{
	private XmlDocument _xml;
	private List<InventoryItem> inventoryItems = new List<InventoryItem>();

	public List<InventoryItem> ParseInventoryItems()
	{
		var textAsset = (TextAsset)Resources.Load("Data/InventoryItems");
		_xml = new XmlDocument();
		_xml.LoadXml(textAsset.text);

		foreach (XmlNode childNode in _xml.ChildNodes)
		{
			if (childNode.Name == "inventory_items")
			{
				foreach (XmlNode node in childNode.ChildNodes)
				{
					if (node.Name == "item" && node.Attributes != null)
					{
						string id = node.Attributes["id"].Value;
						string name = node.Attributes["name"].Value;
						string translate = node.Attributes["translate"].Value;
                        string hint = node.Attributes["hint"].Value;
						// totalAmount must parse as an integer; otherwise int.Parse throws and the
						// parse stops.
						int totalAmount = int.Parse(node.Attributes["totalAmount"].Value);
						bool returnAfterDrop = false;
						// Unlike bool.Parse, this compares exactly against "true", so "True", "1"
						// or any other value gives false instead of throwing. The attribute itself
						// must still exist.
						if ( node.Attributes["returnAfterDrop"].Value == "true")
						{
							returnAfterDrop = true;
						} 
						bool takenStatus = false;
						if ( node.Attributes["takenStatus"].Value == "true")
						{
							takenStatus = true;
						}
						bool collected = false;
						if ( node.Attributes["collected"].Value == "true")
						{
							collected = true;
						}
						string status = node.Attributes["status"].Value;
						string location = node.Attributes["location"].Value;
						string questId = node.Attributes["questID"].Value;

						var item = new InventoryItem();
						// A fixed 0 is passed in the seventh position instead of a value read from
						// the XML.
						item.CreateItem(id, name, translate, hint, totalAmount, returnAfterDrop, 0, collected, takenStatus, status, location, questId);
						inventoryItems.Add(item);
					}
				}
			}
		}
		return inventoryItems;
	}
}
