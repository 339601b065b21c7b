/*
 * Holds one drone blueprint row: three item ids, each with a count, a gold amount and the drone id
 * it produces. Parse reads each same-named child element as an int and leaves fields at their
 * earlier values when the tag is absent. ToString lists all nine fields in order.
 */
using System;
using System.Xml;

/// <summary>
/// Drone blueprint row: up to three items with counts, the gold cost and the drone it makes.
/// </summary>
[Serializable]
public class UavdrawingScript : ScriptableBase
{
	public int id;

	/// <summary>
	/// Each item id and its count are read separately, so a row may set one without the other.
	/// </summary>
	public int itemid1;

	public int num1;

	public int itemid2;

	public int num2;

	public int itemid3;

	public int num3;

	public int gold;

	public int uavid;

	public UavdrawingScript()
	{
	}

	/// <summary>
	/// Non-integer or empty text makes int.Parse throw, which stops the parse and leaves the later
	/// fields unchanged.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("itemid1") != null)
		{
			this.itemid1 = int.Parse(node.SelectSingleNode("itemid1").InnerText);
		}
		if (node.SelectSingleNode("num1") != null)
		{
			this.num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
		}
		if (node.SelectSingleNode("itemid2") != null)
		{
			this.itemid2 = int.Parse(node.SelectSingleNode("itemid2").InnerText);
		}
		if (node.SelectSingleNode("num2") != null)
		{
			this.num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
		}
		if (node.SelectSingleNode("itemid3") != null)
		{
			this.itemid3 = int.Parse(node.SelectSingleNode("itemid3").InnerText);
		}
		if (node.SelectSingleNode("num3") != null)
		{
			this.num3 = int.Parse(node.SelectSingleNode("num3").InnerText);
		}
		if (node.SelectSingleNode("gold") != null)
		{
			this.gold = int.Parse(node.SelectSingleNode("gold").InnerText);
		}
		if (node.SelectSingleNode("uavid") != null)
		{
			this.uavid = int.Parse(node.SelectSingleNode("uavid").InnerText);
		}
	}

	public override string ToString()
	{
		// Nine placeholders match the nine arguments in order, after the same "[," prefix used by
		// the other rows.
		return string.Format("UavdrawingScript:[,id={0},itemid1={1},num1={2},itemid2={3},num2={4},itemid3={5},num3={6},gold={7},uavid={8}]", id, itemid1, num1, itemid2, num2, itemid3, num3, gold, uavid);
	}
}
