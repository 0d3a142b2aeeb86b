/*
 * Loads the areas XML from Resources and turns each area element under the areas root into an
 * AreaInfo. The results are appended to a list the parser keeps between calls.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class AreaInfoParser
{
    private XmlDocument _xml;
    private List<AreaInfo> areas = new List<AreaInfo>();

    public List<AreaInfo> ParseAreas()
    {
        var textAsset = (TextAsset)Resources.Load("Data/AreasInfo/Areas(Loc01)");
		_xml = new XmlDocument();
		_xml.LoadXml(textAsset.text);

        // The document's own children include the XML declaration as well as the root, so the root
        // is picked out by name.
        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "areas")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "area" && node.Attributes != null)
                    {
                        string name = node.Attributes["name"].Value;
                        // A missing name or number attribute makes the indexer return null and
                        // .Value throw, and a non-integer number makes int.Parse throw
                        // FormatException.
                        int number = int.Parse(node.Attributes["number"].Value);
                        var areaInfo = new AreaInfo(name, number);
                        areas.Add(areaInfo);
                    }
                }
            }
        }
        return areas;
    }
}
