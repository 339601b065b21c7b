/*
 * Fills four whole-number fields from same-named child elements of an XML node, leaving any absent
 * one unchanged, and lists them with ToString.
 */
using System;
using System.Xml;

/// <summary>
/// Drone skill stone row: type, count and the stone it upgrades to.
/// </summary>
[Serializable]
public class UavskillstoneScript : ScriptableBase
{
	public int id;

	public int type;

	public int num;

	public int upid;

	public UavskillstoneScript()
	{
	}

	/// <summary>
	/// An element with empty or non-numeric text makes int.Parse throw. A row with
	/// &lt;num&gt;&lt;/num&gt; stops parsing at num, with id and type already set.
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
		if (node.SelectSingleNode("num") != null)
		{
			this.num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
		if (node.SelectSingleNode("upid") != null)
		{
			this.upid = int.Parse(node.SelectSingleNode("upid").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("UavskillstoneScript:[,id={0},type={1},num={2},upid={3}]", id, type, num, upid);
	}
}
