/*
 * Reads one record of four integers from XML, each taken by int.Parse from the same-named child
 * element, and ToString prints them. There is no id field, so gridid is the first value, and Parse
 * does not check that itemnum or viplv are positive.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CheckinsScript : ScriptableBase
{
	public int gridid;
	public int itemid;
	public int itemnum;
	public int viplv;

	public CheckinsScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("gridid") != null)
		{
			gridid = int.Parse(node.SelectSingleNode("gridid").InnerText);
		}

		if(node.SelectSingleNode("itemid") != null)
		{
			itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
		}

		if(node.SelectSingleNode("itemnum") != null)
		{
			itemnum = int.Parse(node.SelectSingleNode("itemnum").InnerText);
		}

		if(node.SelectSingleNode("viplv") != null)
		{
			viplv = int.Parse(node.SelectSingleNode("viplv").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("CheckinsScript:[,gridid={0},itemid={1},itemnum={2},viplv={3}]", gridid, itemid, itemnum, viplv);
	}
}
