/*
 * Parses one payment entry from XML, each field only when its element exists: id, sort and icon as
 * integers, and name, des and itemid as text.
 */
using UnityEngine;
using System;

[Serializable]
public class PayScript : ScriptableBase
{
	public int id;
	public int sort;
	public string name;
	public string des;
	public int icon;
	public string itemid;

	
	public PayScript()
	{
	}
	
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("sort") != null)
			sort = int.Parse(node.SelectSingleNode("sort").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("des") != null)
			des = node.SelectSingleNode("des").InnerText;
		if(node.SelectSingleNode("icon") != null)
			icon = int.Parse(node.SelectSingleNode("icon").InnerText);
		// itemid is kept as a string, so values containing letters or leading zeros survive
		// unchanged, unlike the int fields.
		if(node.SelectSingleNode("itemid") != null)
			itemid = node.SelectSingleNode("itemid").InnerText;
	}
	
	public override string ToString() {
		return string.Format("PayScript:[,id={0},sort={1},name={2},des={3},icon={4},itemid={5}]",id,sort,name,des,icon,itemid);
	}
}
