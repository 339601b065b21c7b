/*
 * Holds four integers read from XML. Parse converts each present child element with int.Parse,
 * which throws on non-integer text, and leaves absent ones untouched. ToString prints them in
 * order.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class GungroupScript:ScriptableBase
{
	public int id;
	public int position;
	public int group;
	public int weaponsoft;

	/// <summary>
	/// The four lookups are independent, so their order does not matter.
	/// </summary>
	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if(node.SelectSingleNode("position")!=null)
        {
            position=int.Parse(node.SelectSingleNode("position").InnerText);
        }
        if(node.SelectSingleNode("group")!=null)
        {
            group=int.Parse(node.SelectSingleNode("group").InnerText);
        }
        if(node.SelectSingleNode("weaponsoft")!=null)
        {
            weaponsoft=int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
        }
	}

	override public string ToString() {
        return string.Format("GungroupScript:[,id={0},position={1},group={2},weaponsoft={3}]",id,position,group,weaponsoft);
	}

}
