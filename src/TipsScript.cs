/*
 * Reads a tip's numeric id and its des text from XML and formats the pair as one line.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class TipsScript : ScriptableBase
{
	public int id;

	public string des;

    public TipsScript()
	{
	}

	/// <summary>
	/// A missing des leaves the field null, and ToString then prints nothing after "des=".
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("des") != null)
		{
			this.des = node.SelectSingleNode("des").InnerText;
		}
	}

	public override string ToString()
	{
		return string.Format("TipsScript:[,id={0},des={1}]", this.id, this.des);
	}
}
