/*
 * Reads one naming record, an id plus the xing and ming strings, from an XML node, skips absent
 * children, and prints all three in ToString.
 */
using UnityEngine;
using System;

[Serializable]
public class NameConfigScript : ScriptableBase
{
	public int id;
	public string xing;
	public string ming;

	
	public NameConfigScript()
	{
	}
	
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		// String elements are taken verbatim from InnerText, so an empty element gives an empty
		// string rather than null.
		if(node.SelectSingleNode("xing") != null)
			xing = node.SelectSingleNode("xing").InnerText;
		if(node.SelectSingleNode("ming") != null)
			ming = node.SelectSingleNode("ming").InnerText;
	}
	
	public override string ToString() {
		return string.Format("NameConfigScript:[,id={0},xing={1},ming={2}]",id,xing,ming);
	}
}
