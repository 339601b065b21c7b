/*
 * Fills one row object from an XML node and renders it as text. Parse reads each field from the
 * child element of the same name, using int.Parse for every field except name. It skips any
 * element that is absent, so that field keeps its default or whatever an earlier Parse on the same
 * object set.
 */
using System;
using System.Xml;

/// <summary>
/// Drone evolution row: the drone and count it takes, three items with counts, the level needed and the drone it becomes.
/// </summary>
[Serializable]
public class UavevolutionScript : ScriptableBase
{
	public int id;

	public string name;

	public int uavid;

	public int uavnum;

	public int item1;

	public int num1;

	public int item2;

	public int num2;

	public int item3;

	public int num3;

	public int needlevel;

	public int uavupid;

	public UavevolutionScript()
	{
	}

	/// <summary>
	/// Element names must match exactly, case included, and if an element is repeated the first one
	/// wins. int.Parse uses the current culture and allows surrounding spaces, so &lt;uavnum&gt; 3
	/// &lt;/uavnum&gt; sets 3. Empty or non-numeric text throws FormatException, and a number past
	/// the Int32 range throws OverflowException; either way the fields read before it stay set.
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
		if (node.SelectSingleNode("uavid") != null)
		{
			this.uavid = int.Parse(node.SelectSingleNode("uavid").InnerText);
		}
		if (node.SelectSingleNode("uavnum") != null)
		{
			this.uavnum = int.Parse(node.SelectSingleNode("uavnum").InnerText);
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
		if (node.SelectSingleNode("needlevel") != null)
		{
			this.needlevel = int.Parse(node.SelectSingleNode("needlevel").InnerText);
		}
		if (node.SelectSingleNode("uavupid") != null)
		{
			this.uavupid = int.Parse(node.SelectSingleNode("uavupid").InnerText);
		}
	}

	/// <summary>
	/// A null name is written as an empty string.
	/// </summary>
	public override string ToString()
	{
		return string.Format("UavevolutionScript:[,id={0},name={1},uavid={2},uavnum={3},item1={4},num1={5},item2={6},num2={7},item3={8},num3={9},needlevel={10},uavupid={11}]", id, name, uavid, uavnum, item1, num1, item2, num2, item3, num3, needlevel, uavupid);
	}
}
