/*
 * Fills id, name, monsterid and an integer array pos from the same-named children of an XML node.
 * Absent elements leave their fields unchanged, and ToString prints the four values.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CheckpointmonsterScript : ScriptableBase
{
	public int id;
	public string name;
	public int monsterid;
	/// <summary>
	/// pos is whatever ParseToIntArr returns. Parse does not check its length, so callers that
	/// index into it must check for null and the count themselves.
	/// </summary>
	public int[] pos;

	public CheckpointmonsterScript()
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

		if(node.SelectSingleNode("monsterid") != null)
		{
			monsterid = int.Parse(node.SelectSingleNode("monsterid").InnerText);
		}

		if(node.SelectSingleNode("pos") != null)
		{
			pos = ParseToIntArr(node.SelectSingleNode("pos").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("CheckpointmonsterScript:[,id={0},name={1},monsterid={2},pos={3}]", id, name, monsterid, pos);
	}
}
