/*
 * Parses one record of twenty values from XML. Integers go through int.Parse and text values are
 * copied from InnerText, each from the child element whose name matches the field. After a level
 * and score range come two parallel blocks, one with week-prefixed names and one with mounth- or
 * month-prefixed names, each holding two text fields and two item and count pairs. ToString prints
 * all twenty in declaration order.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class DanScript : ScriptableBase
{
	public int level;
	public int danbig;
	public string danname;
	public int dansmall;
	public string danpic;
	/// <summary>
	/// needscoremin and needscoremax are stored as read. Parse does not check that the minimum is
	/// not above the maximum, so code comparing a score against them gets whatever range the XML
	/// defines, even an inverted one.
	/// </summary>
	public int needscoremin;
	public int needscoremax;
	public string weekname;
	public string weekdes;
	/// <summary>
	/// Each item id pairs with the count of the same suffix, for example weekitem1 with weeknum1. A
	/// missing element leaves its half of the pair at 0 on a new instance while the other half may
	/// still be set.
	/// </summary>
	public int weekitem1;
	public int weeknum1;
	public int weekitem2;
	public int weeknum2;
	/// <summary>
	/// The text fields here come from elements spelled "mounthname" and "mounthdes", while the item
	/// and count fields use "month", so the XML must use both spellings exactly.
	/// </summary>
	public string mounthname;
	public string mounthdes;
	public int monthitem1;
	public int monthnum1;
	public int monthitem2;
	public int monthnum2;
	public int version;

	public DanScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("level") != null)
		{
			level = int.Parse(node.SelectSingleNode("level").InnerText);
		}

		if(node.SelectSingleNode("danbig") != null)
		{
			danbig = int.Parse(node.SelectSingleNode("danbig").InnerText);
		}

		if(node.SelectSingleNode("danname") != null)
		{
			danname = node.SelectSingleNode("danname").InnerText;
		}

		if(node.SelectSingleNode("dansmall") != null)
		{
			dansmall = int.Parse(node.SelectSingleNode("dansmall").InnerText);
		}

		if(node.SelectSingleNode("danpic") != null)
		{
			danpic = node.SelectSingleNode("danpic").InnerText;
		}

		if(node.SelectSingleNode("needscoremin") != null)
		{
			needscoremin = int.Parse(node.SelectSingleNode("needscoremin").InnerText);
		}

		if(node.SelectSingleNode("needscoremax") != null)
		{
			needscoremax = int.Parse(node.SelectSingleNode("needscoremax").InnerText);
		}

		if(node.SelectSingleNode("weekname") != null)
		{
			weekname = node.SelectSingleNode("weekname").InnerText;
		}

		if(node.SelectSingleNode("weekdes") != null)
		{
			weekdes = node.SelectSingleNode("weekdes").InnerText;
		}

		if(node.SelectSingleNode("weekitem1") != null)
		{
			weekitem1 = int.Parse(node.SelectSingleNode("weekitem1").InnerText);
		}

		if(node.SelectSingleNode("weeknum1") != null)
		{
			weeknum1 = int.Parse(node.SelectSingleNode("weeknum1").InnerText);
		}

		if(node.SelectSingleNode("weekitem2") != null)
		{
			weekitem2 = int.Parse(node.SelectSingleNode("weekitem2").InnerText);
		}

		if(node.SelectSingleNode("weeknum2") != null)
		{
			weeknum2 = int.Parse(node.SelectSingleNode("weeknum2").InnerText);
		}

		if(node.SelectSingleNode("mounthname") != null)
		{
			mounthname = node.SelectSingleNode("mounthname").InnerText;
		}

		if(node.SelectSingleNode("mounthdes") != null)
		{
			mounthdes = node.SelectSingleNode("mounthdes").InnerText;
		}

		if(node.SelectSingleNode("monthitem1") != null)
		{
			monthitem1 = int.Parse(node.SelectSingleNode("monthitem1").InnerText);
		}

		if(node.SelectSingleNode("monthnum1") != null)
		{
			monthnum1 = int.Parse(node.SelectSingleNode("monthnum1").InnerText);
		}

		if(node.SelectSingleNode("monthitem2") != null)
		{
			monthitem2 = int.Parse(node.SelectSingleNode("monthitem2").InnerText);
		}

		if(node.SelectSingleNode("monthnum2") != null)
		{
			monthnum2 = int.Parse(node.SelectSingleNode("monthnum2").InnerText);
		}

		// version is read last, so an int.Parse failure on any earlier element means version is
		// not updated by that call.
		if(node.SelectSingleNode("version") != null)
		{
			version = int.Parse(node.SelectSingleNode("version").InnerText);
		}

	}





	/// <summary>
	/// A missing text element on a new instance and an empty one both print as nothing, as in
	/// "danname=,dansmall=0", so the output cannot tell them apart.
	/// </summary>
	public override string ToString()
	{
		return string.Format("DanScript:[,level={0},danbig={1},danname={2},dansmall={3},danpic={4},needscoremin={5},needscoremax={6},weekname={7},weekdes={8},weekitem1={9},weeknum1={10},weekitem2={11},weeknum2={12},mounthname={13},mounthdes={14},monthitem1={15},monthnum1={16},monthitem2={17},monthnum2={18},version={19}]", level, danbig, danname, dansmall, danpic, needscoremin, needscoremax, weekname, weekdes, weekitem1, weeknum1, weekitem2, weeknum2, mounthname, mounthdes, monthitem1, monthnum1, monthitem2, monthnum2, version);
	}
}
