/*
 * Reads a rule record's three integer fields and two text fields from named XML children and
 * renders them back as one line.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class RuleScript : ScriptableBase
{
	public int id;

	public int type;

	public int typeid;

	public string name;

	public string des;

    public RuleScript()
	{
	}

	/// <summary>
	/// Text fields take InnerText verbatim, so whitespace around a name or des is kept. Integer
	/// fields go through int.Parse, which accepts surrounding whitespace but throws on empty or
	/// non-numeric text.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("typeid") != null)
		{
			this.typeid = int.Parse(node.SelectSingleNode("typeid").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			this.des = node.SelectSingleNode("des").InnerText;
		}
	}

	public override string ToString()
	{
		return string.Format("RuleScript:[,id={0},type={1},typeid={2},name={3},des={4}]", new object[]
		{
			this.id,
			this.type,
			this.typeid,
			this.name,
			this.des
		});
	}
}
