/*
 * Reads three integers from the same-named child elements of an XML node and formats them in
 * ToString. There is no id or name field, and any element that is missing leaves its field at 0 on
 * a new instance.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CorpsexpansionScript : ScriptableBase
{
	public int expand;
	public int consumption;
	public int memberNumUP;

	public CorpsexpansionScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("expand") != null)
		{
			expand = int.Parse(node.SelectSingleNode("expand").InnerText);
		}

		if(node.SelectSingleNode("consumption") != null)
		{
			consumption = int.Parse(node.SelectSingleNode("consumption").InnerText);
		}

		if(node.SelectSingleNode("memberNumUP") != null)
		{
			memberNumUP = int.Parse(node.SelectSingleNode("memberNumUP").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("CorpsexpansionScript:[,expand={0},consumption={1},memberNumUP={2}]", expand, consumption, memberNumUP);
	}
}
