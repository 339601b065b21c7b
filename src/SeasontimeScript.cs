/*
 * Reads a season timing row from XML, made of one integer and two strings, and prints the three
 * values in order.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SeasontimeScript : ScriptableBase
{
	public int qualifying;

	public string start;

	public string endseason;

    public SeasontimeScript()
	{
	}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("qualifying") != null)
		{
			this.qualifying = int.Parse(node.SelectSingleNode("qualifying").InnerText);
		}
		if (node.SelectSingleNode("start") != null)
		{
			// start and endseason are stored as raw text with no date parsing, so whatever format
			// the data uses passes through unchanged.
			this.start = node.SelectSingleNode("start").InnerText;
		}
		if (node.SelectSingleNode("endseason") != null)
		{
			this.endseason = node.SelectSingleNode("endseason").InnerText;
		}
	}

	public override string ToString()
	{
		return string.Format("SeasontimeScript:[,qualifying={0},start={1},endseason={2}]", this.qualifying, this.start, this.endseason);
	}
}
