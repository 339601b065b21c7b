/*
 * Fills the row object from an XML node, converting id, itemparameterid, groupid and chance with
 * int.Parse and copying name as text, and renders it with ToString.
 */
using System;
using System.Xml;

/// <summary>
/// Drone random row: an item parameter in a group, drawn with a chance.
/// </summary>
[Serializable]
public class UavrandomScript : ScriptableBase
{
	public int id;

	public string name;

	public int itemparameterid;

	public int groupid;

	public int chance;

	public UavrandomScript()
	{
	}

	/// <summary>
	/// chance is stored as written, with no range check, so zero, negative or very large values all
	/// pass. An absent element leaves its field unchanged.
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
		if (node.SelectSingleNode("itemparameterid") != null)
		{
			this.itemparameterid = int.Parse(node.SelectSingleNode("itemparameterid").InnerText);
		}
		if (node.SelectSingleNode("groupid") != null)
		{
			this.groupid = int.Parse(node.SelectSingleNode("groupid").InnerText);
		}
		if (node.SelectSingleNode("chance") != null)
		{
			this.chance = int.Parse(node.SelectSingleNode("chance").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("UavrandomScript:[,id={0},name={1},itemparameterid={2},groupid={3},chance={4}]", id, name, itemparameterid, groupid, chance);
	}
}
