/*
 * Parses an XML node into an id, a name, an integer list aiid and a time value, and ToString
 * prints them.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CheckpointaiScript : ScriptableBase
{
	public int id;
	public string name;
	/// <summary>
	/// aiid comes from ParseToIntArr and stays null when the element is absent. ToString shows it
	/// as System.Int32[], not its entries.
	/// </summary>
	public int[] aiid;
	public int time;

	public CheckpointaiScript()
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

		if(node.SelectSingleNode("aiid") != null)
		{
			aiid = ParseToIntArr(node.SelectSingleNode("aiid").InnerText);
		}

		if(node.SelectSingleNode("time") != null)
		{
			time = int.Parse(node.SelectSingleNode("time").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("CheckpointaiScript:[,id={0},name={1},aiid={2},time={3}]", id, name, aiid, time);
	}
}
