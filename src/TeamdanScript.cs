/*
 * Fills one team rank row from XML. It holds a level, the danbig and dansmall numbers, a score
 * window, week and month reward blocks (each a name, a description and two item/count pairs), and
 * a version number. Parse walks the elements in declaration order, copying text fields verbatim
 * and parsing the rest with int.Parse. ToString lists all twenty fields in that same order.
 * Missing elements leave their fields at whatever value they held before.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class TeamdanScript : ScriptableBase
{
	public int level;

	public int danbig;

	public string danname;

	public int dansmall;

	public string danpic;

	/// <summary>
	/// needscoremin and needscoremax are stored as parsed, with no check that the minimum does not
	/// exceed the maximum.
	/// </summary>
	public int needscoremin;

	public int needscoremax;

	public string weekname;

	public string weekdes;

	public int weekitem1;

	public int weeknum1;

	public int weekitem2;

	public int weeknum2;

	/// <summary>
	/// The month name and description use the spelling mounthname and mounthdes, while the item and
	/// count fields use month. The XML must match each spelling exactly for its field to be filled.
	/// </summary>
	public string mounthname;

	public string mounthdes;

	public int monthitem1;

	public int monthnum1;

	public int monthitem2;

	public int monthnum2;

	public int version;

    public TeamdanScript()
	{
	}

	/// <summary>
	/// A failing int.Parse call ends the method. For example, bad weeknum1 text leaves weekitem2
	/// and every field after it unread and unchanged, while level through weekitem1 are already
	/// set.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("level") != null)
		{
			this.level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if (node.SelectSingleNode("danbig") != null)
		{
			this.danbig = int.Parse(node.SelectSingleNode("danbig").InnerText);
		}
		if (node.SelectSingleNode("danname") != null)
		{
			this.danname = node.SelectSingleNode("danname").InnerText;
		}
		if (node.SelectSingleNode("dansmall") != null)
		{
			this.dansmall = int.Parse(node.SelectSingleNode("dansmall").InnerText);
		}
		if (node.SelectSingleNode("danpic") != null)
		{
			this.danpic = node.SelectSingleNode("danpic").InnerText;
		}
		if (node.SelectSingleNode("needscoremin") != null)
		{
			this.needscoremin = int.Parse(node.SelectSingleNode("needscoremin").InnerText);
		}
		if (node.SelectSingleNode("needscoremax") != null)
		{
			this.needscoremax = int.Parse(node.SelectSingleNode("needscoremax").InnerText);
		}
		if (node.SelectSingleNode("weekname") != null)
		{
			this.weekname = node.SelectSingleNode("weekname").InnerText;
		}
		if (node.SelectSingleNode("weekdes") != null)
		{
			this.weekdes = node.SelectSingleNode("weekdes").InnerText;
		}
		if (node.SelectSingleNode("weekitem1") != null)
		{
			this.weekitem1 = int.Parse(node.SelectSingleNode("weekitem1").InnerText);
		}
		if (node.SelectSingleNode("weeknum1") != null)
		{
			this.weeknum1 = int.Parse(node.SelectSingleNode("weeknum1").InnerText);
		}
		if (node.SelectSingleNode("weekitem2") != null)
		{
			this.weekitem2 = int.Parse(node.SelectSingleNode("weekitem2").InnerText);
		}
		if (node.SelectSingleNode("weeknum2") != null)
		{
			this.weeknum2 = int.Parse(node.SelectSingleNode("weeknum2").InnerText);
		}
		if (node.SelectSingleNode("mounthname") != null)
		{
			this.mounthname = node.SelectSingleNode("mounthname").InnerText;
		}
		if (node.SelectSingleNode("mounthdes") != null)
		{
			this.mounthdes = node.SelectSingleNode("mounthdes").InnerText;
		}
		if (node.SelectSingleNode("monthitem1") != null)
		{
			this.monthitem1 = int.Parse(node.SelectSingleNode("monthitem1").InnerText);
		}
		if (node.SelectSingleNode("monthnum1") != null)
		{
			this.monthnum1 = int.Parse(node.SelectSingleNode("monthnum1").InnerText);
		}
		if (node.SelectSingleNode("monthitem2") != null)
		{
			this.monthitem2 = int.Parse(node.SelectSingleNode("monthitem2").InnerText);
		}
		if (node.SelectSingleNode("monthnum2") != null)
		{
			this.monthnum2 = int.Parse(node.SelectSingleNode("monthnum2").InnerText);
		}
		if (node.SelectSingleNode("version") != null)
		{
			this.version = int.Parse(node.SelectSingleNode("version").InnerText);
		}
	}

	public override string ToString()
	{
		// The format string has placeholders {0} to {19}, matching the twenty array entries one
		// for one. Adding a field means extending both in step.
		return string.Format("TeamdanScript:[,level={0},danbig={1},danname={2},dansmall={3},danpic={4},needscoremin={5},needscoremax={6},weekname={7},weekdes={8},weekitem1={9},weeknum1={10},weekitem2={11},weeknum2={12},mounthname={13},mounthdes={14},monthitem1={15},monthnum1={16},monthitem2={17},monthnum2={18},version={19}]", new object[]
		{
			this.level,
			this.danbig,
			this.danname,
			this.dansmall,
			this.danpic,
			this.needscoremin,
			this.needscoremax,
			this.weekname,
			this.weekdes,
			this.weekitem1,
			this.weeknum1,
			this.weekitem2,
			this.weeknum2,
			this.mounthname,
			this.mounthdes,
			this.monthitem1,
			this.monthnum1,
			this.monthitem2,
			this.monthnum2,
			this.version
		});
	}
}
