/*
 * Fills the row object from an XML node and renders it as text. Every field except name goes
 * through int.Parse, and a missing element leaves its field unchanged.
 */
using System;
using System.Xml;

/// <summary>
/// Drone reform row: three items with counts and the reform id.
/// </summary>
[Serializable]
public class UavreformScript : ScriptableBase
{
	public int id;

	public string name;

	public int item1;

	public int num1;

	public int item2;

	public int num2;

	public int item3;

	public int num3;

	public int uavreformid;

	public UavreformScript()
	{
	}

	/// <summary>
	/// Each item and its count are read independently, so a row with &lt;item2&gt; but no
	/// &lt;num2&gt; gives a new object with item2 set and num2 still 0. A malformed number throws
	/// from int.Parse, and the fields read before it stay set.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("item1") != null)
		{
			this.item1 = int.Parse(node.SelectSingleNode("item1").InnerText);
		}
		if (node.SelectSingleNode("num1") != null)
		{
			this.num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
		}
		if (node.SelectSingleNode("item2") != null)
		{
			this.item2 = int.Parse(node.SelectSingleNode("item2").InnerText);
		}
		if (node.SelectSingleNode("num2") != null)
		{
			this.num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
		}
		if (node.SelectSingleNode("item3") != null)
		{
			this.item3 = int.Parse(node.SelectSingleNode("item3").InnerText);
		}
		if (node.SelectSingleNode("num3") != null)
		{
			this.num3 = int.Parse(node.SelectSingleNode("num3").InnerText);
		}
		if (node.SelectSingleNode("uavreformid") != null)
		{
			this.uavreformid = int.Parse(node.SelectSingleNode("uavreformid").InnerText);
		}
	}

	public override string ToString()
	{
		// A null name prints as an empty string.
		return string.Format("UavreformScript:[,id={0},name={1},item1={2},num1={3},item2={4},num2={5},item3={6},num3={7},uavreformid={8}]", id, name, item1, num1, item2, num2, item3, num3, uavreformid);
	}
}
