/*
 * Parses one record from an XML node: six integers through int.Parse, plus the text field show
 * kept as InnerText. ToString then prints all seven in declaration order.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CorpsinfoScript : ScriptableBase
{
	public int level;
	public int exp;
	public int memberNum;
	/// <summary>
	/// show is the only text field. It is stored without trimming: an empty element gives an empty
	/// string, while a missing one keeps the old value.
	/// </summary>
	public string show;
	public int consume;
	public int vicecaptain;
	public int elite;

	public CorpsinfoScript()
	{
	}
	/// <summary>
	/// Parse does not relate exp to level, or memberNum to elite and vicecaptain; each integer is
	/// stored as it is read.
	/// </summary>
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("level") != null)
		{
			level = int.Parse(node.SelectSingleNode("level").InnerText);
		}

		if(node.SelectSingleNode("exp") != null)
		{
			exp = int.Parse(node.SelectSingleNode("exp").InnerText);
		}

		if(node.SelectSingleNode("memberNum") != null)
		{
			memberNum = int.Parse(node.SelectSingleNode("memberNum").InnerText);
		}

		if(node.SelectSingleNode("show") != null)
		{
			show = node.SelectSingleNode("show").InnerText;
		}

		if(node.SelectSingleNode("consume") != null)
		{
			consume = int.Parse(node.SelectSingleNode("consume").InnerText);
		}

		if(node.SelectSingleNode("vicecaptain") != null)
		{
			vicecaptain = int.Parse(node.SelectSingleNode("vicecaptain").InnerText);
		}

		if(node.SelectSingleNode("elite") != null)
		{
			elite = int.Parse(node.SelectSingleNode("elite").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("CorpsinfoScript:[,level={0},exp={1},memberNum={2},show={3},consume={4},vicecaptain={5},elite={6}]", level, exp, memberNum, show, consume, vicecaptain, elite);
	}
}
