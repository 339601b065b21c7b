/*
 * Reads a qualifying number and start and end texts from XML, using the same fields and element
 * names as SeasontimeScript, and prints them under its own class name.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class TseasontimeScript : ScriptableBase
{
	public int qualifying;

	public string start;

	public string endseason;

    public TseasontimeScript()
	{
	}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("qualifying") != null)
		{
			this.qualifying = int.Parse(node.SelectSingleNode("qualifying").InnerText);
		}
		// start and endseason are kept as raw strings, and no date conversion happens here.
		if (node.SelectSingleNode("start") != null)
		{
			this.start = node.SelectSingleNode("start").InnerText;
		}
		if (node.SelectSingleNode("endseason") != null)
		{
			this.endseason = node.SelectSingleNode("endseason").InnerText;
		}
	}

	public override string ToString()
	{
		return string.Format("TseasontimeScript:[,qualifying={0},start={1},endseason={2}]", this.qualifying, this.start, this.endseason);
	}
}
