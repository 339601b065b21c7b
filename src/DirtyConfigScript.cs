/*
 * Reads an integer id and a text value prohibit from the child elements of an XML node, and prints
 * both in ToString.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class DirtyConfigScript : ScriptableBase
{
	public int id;
	public string prohibit;

	public DirtyConfigScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		// prohibit is kept as raw InnerText, without splitting or trimming.
		if(node.SelectSingleNode("prohibit") != null)
		{
			prohibit = node.SelectSingleNode("prohibit").InnerText;
		}

	}





	public override string ToString()
	{
		return string.Format("DirtyConfigScript:[,id={0},prohibit={1}]", id, prohibit);
	}
}
