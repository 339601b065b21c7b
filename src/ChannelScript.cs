/*
 * Parses one record from an XML node into id, name and three integers, and ToString prints them.
 * Parse does not compare minLevel with maxLevel or check roomNum, so whatever integers the XML
 * holds are stored as they are.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class ChannelScript : ScriptableBase
{
	public int id;
	public string name;
	public int minLevel;
	public int maxLevel;
	public int roomNum;

	public ChannelScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		if(node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}

		if(node.SelectSingleNode("minLevel") != null)
		{
			minLevel = int.Parse(node.SelectSingleNode("minLevel").InnerText);
		}

		if(node.SelectSingleNode("maxLevel") != null)
		{
			maxLevel = int.Parse(node.SelectSingleNode("maxLevel").InnerText);
		}

		// An absent roomNum element leaves the field at its current value, which is 0 on a new
		// instance.
		if(node.SelectSingleNode("roomNum") != null)
		{
			roomNum = int.Parse(node.SelectSingleNode("roomNum").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("ChannelScript:[,id={0},name={1},minLevel={2},maxLevel={3},roomNum={4}]", id, name, minLevel, maxLevel, roomNum);
	}
}
