/*
 * Reads an NPC naming entry, with an id, a name and an integer type, from an XML node, skipping
 * absent elements, and formats all three in ToString.
 */
using UnityEngine;
using System;

[Serializable]
public class NpcnameScript : ScriptableBase
{
	public int id;
	public string name;
	public int type;

	
	public NpcnameScript()
	{
	}
	
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("type") != null)
			type = int.Parse(node.SelectSingleNode("type").InnerText);
	}
	
	public override string ToString() {
		return string.Format("NpcnameScript:[,id={0},name={1},type={2}]",id,name,type);
	}
}
