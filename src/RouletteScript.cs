/*
 * Fills one roulette record from an XML node, with one optional child element per field, and
 * formats the record as a single line for logging. The fields keep their defaults of 0 and null
 * until Parse runs.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class RouletteScript : ScriptableBase
{
	public int uid;

	public int grid;

	public int itemid;

	public int mun;

	public int rate;

	public int odds;

	public string picid;

    public RouletteScript()
	{
	}

	/// <summary>
	/// Each child is looked up by its exact element name. An absent child leaves its field
	/// unchanged. Present text that is empty or not a whole number makes int.Parse throw, and the
	/// fields after it are then not read.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("uid") != null)
		{
			this.uid = int.Parse(node.SelectSingleNode("uid").InnerText);
		}
		if (node.SelectSingleNode("grid") != null)
		{
			this.grid = int.Parse(node.SelectSingleNode("grid").InnerText);
		}
		if (node.SelectSingleNode("itemid") != null)
		{
			this.itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
		}
		if (node.SelectSingleNode("mun") != null)
		{
			this.mun = int.Parse(node.SelectSingleNode("mun").InnerText);
		}
		if (node.SelectSingleNode("rate") != null)
		{
			this.rate = int.Parse(node.SelectSingleNode("rate").InnerText);
		}
		if (node.SelectSingleNode("odds") != null)
		{
			this.odds = int.Parse(node.SelectSingleNode("odds").InnerText);
		}
		if (node.SelectSingleNode("picid") != null)
		{
			this.picid = node.SelectSingleNode("picid").InnerText;
		}
	}

	public override string ToString()
	{
		// The output starts with "RouletteScript:[," so the first field comes after a comma.
		return string.Format("RouletteScript:[,uid={0},grid={1},itemid={2},mun={3},rate={4},odds={5},picid={6}]", new object[]
		{
			this.uid,
			this.grid,
			this.itemid,
			this.mun,
			this.rate,
			this.odds,
			this.picid
		});
	}
}
