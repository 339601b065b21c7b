/*
 * Parses one secret shop entry from XML into six integers and a name, and formats them for logs.
 * Each field is optional, and a missing element leaves its field untouched.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SecretshopScript : ScriptableBase
{
	public int sequenceid;

	public int shopid;

	public int itemid;

	public string name;

	public int combinum;

	public int buypay;

	public int mark;

    public SecretshopScript()
	{
	}

	/// <summary>
	/// Fields are assigned in the order of the checks. If combinum holds bad text, sequenceid
	/// through name are already set, and buypay and mark keep their old values once the exception
	/// leaves.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("sequenceid") != null)
		{
			this.sequenceid = int.Parse(node.SelectSingleNode("sequenceid").InnerText);
		}
		if (node.SelectSingleNode("shopid") != null)
		{
			this.shopid = int.Parse(node.SelectSingleNode("shopid").InnerText);
		}
		if (node.SelectSingleNode("itemid") != null)
		{
			this.itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("combinum") != null)
		{
			this.combinum = int.Parse(node.SelectSingleNode("combinum").InnerText);
		}
		if (node.SelectSingleNode("buypay") != null)
		{
			this.buypay = int.Parse(node.SelectSingleNode("buypay").InnerText);
		}
		if (node.SelectSingleNode("mark") != null)
		{
			this.mark = int.Parse(node.SelectSingleNode("mark").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("SecretshopScript:[,sequenceid={0},shopid={1},itemid={2},name={3},combinum={4},buypay={5},mark={6}]", new object[]
		{
			this.sequenceid,
			this.shopid,
			this.itemid,
			this.name,
			this.combinum,
			this.buypay,
			this.mark
		});
	}
}
