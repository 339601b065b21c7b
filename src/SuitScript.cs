/*
 * Loads a suit definition from XML, reading its itemparameterid list as an integer array through
 * ParseToIntArr, and formats the record as one line for logs.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SuitScript : ScriptableBase
{
	public int suitid;

	public string name;

	public string des;

	public int num;

	/// <summary>
	/// Set from the itemparameterid element's text by ParseToIntArr, and null when that element is
	/// absent. num is read separately and is not compared with this array's length.
	/// </summary>
	public int[] itemparameterid;

	public string killanimation;

    public SuitScript()
	{
	}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("suitid") != null)
		{
			this.suitid = int.Parse(node.SelectSingleNode("suitid").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			this.des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("num") != null)
		{
			this.num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
		if (node.SelectSingleNode("itemparameterid") != null)
		{
			this.itemparameterid = ParseToIntArr(node.SelectSingleNode("itemparameterid").InnerText);
		}
		if (node.SelectSingleNode("killanimation") != null)
		{
			this.killanimation = node.SelectSingleNode("killanimation").InnerText;
		}
	}

	public override string ToString()
	{
		// itemparameterid is passed as an array, so the output shows the array's type name rather
		// than its ids.
		return string.Format("SuitScript:[,suitid={0},name={1},des={2},num={3},itemparameterid={4},killanimation={5}]", new object[]
		{
			this.suitid,
			this.name,
			this.des,
			this.num,
			this.itemparameterid,
			this.killanimation
		});
	}
}
