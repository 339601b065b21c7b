/*
 * Parses one record from XML into an id, currencytype, number, a name and two item id and count
 * pairs. Every field is an integer except name, and ToString prints the eight values.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class DiamondchangeScript : ScriptableBase
{
	public int id;
	public int currencytype;
	public int number;
	public string name;
	/// <summary>
	/// itemid1 goes with num1 and itemid2 with num2 by their suffixes. Both pairs are optional in
	/// the XML and stay 0 on a new instance when absent.
	/// </summary>
	public int itemid1;
	public int num1;
	public int itemid2;
	public int num2;

	public DiamondchangeScript()
	{
	}
	/// <summary>
	/// Elements are read in declaration order with name fourth, so a malformed number stops Parse
	/// before name and the item pairs are read.
	/// </summary>
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		if(node.SelectSingleNode("currencytype") != null)
		{
			currencytype = int.Parse(node.SelectSingleNode("currencytype").InnerText);
		}

		if(node.SelectSingleNode("number") != null)
		{
			number = int.Parse(node.SelectSingleNode("number").InnerText);
		}

		if(node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}

		if(node.SelectSingleNode("itemid1") != null)
		{
			itemid1 = int.Parse(node.SelectSingleNode("itemid1").InnerText);
		}

		if(node.SelectSingleNode("num1") != null)
		{
			num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
		}

		if(node.SelectSingleNode("itemid2") != null)
		{
			itemid2 = int.Parse(node.SelectSingleNode("itemid2").InnerText);
		}

		if(node.SelectSingleNode("num2") != null)
		{
			num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("DiamondchangeScript:[,id={0},currencytype={1},number={2},name={3},itemid1={4},num1={5},itemid2={6},num2={7}]", id, currencytype, number, name, itemid1, num1, itemid2, num2);
	}
}
