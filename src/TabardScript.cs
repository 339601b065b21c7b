/*
 * Reads one tabard row from XML and prints the values in read order. The id, unlock, parameter and
 * three data values are read as numbers, while guildpic and des are kept as text.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class TabardScript : ScriptableBase
{
	public int id;

	public string guildpic;

	public string des;

	public int unlock;

	public int parameter;

	public int data1;

	public int data2;

	public int data3;

    public TabardScript()
	{
	}

	/// <summary>
	/// Each element is queried twice, once for the null test and once for the value. The checks run
	/// top to bottom, so a malformed unlock leaves parameter and data1 to data3 unread.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("guildpic") != null)
		{
			this.guildpic = node.SelectSingleNode("guildpic").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			this.des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("unlock") != null)
		{
			this.unlock = int.Parse(node.SelectSingleNode("unlock").InnerText);
		}
		if (node.SelectSingleNode("parameter") != null)
		{
			this.parameter = int.Parse(node.SelectSingleNode("parameter").InnerText);
		}
		if (node.SelectSingleNode("data1") != null)
		{
			this.data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		}
		if (node.SelectSingleNode("data2") != null)
		{
			this.data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
		}
		if (node.SelectSingleNode("data3") != null)
		{
			this.data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("TabardScript:[,id={0},guildpic={1},des={2},unlock={3},parameter={4},data1={5},data2={6},data3={7}]", new object[]
		{
			this.id,
			this.guildpic,
			this.des,
			this.unlock,
			this.parameter,
			this.data1,
			this.data2,
			this.data3
		});
	}
}
