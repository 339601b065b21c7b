/*
 * Holds one id, title and content record from XML. Parse copies each present child element,
 * converting id with int.Parse and keeping the two text values as written, and ToString prints all
 * three.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class GuildhelpScript:ScriptableBase
{
	public int id;
	public string title;
	public string content;

	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if(node.SelectSingleNode("title")!=null)
        {
            title=node.SelectSingleNode("title").InnerText;
        }
        if(node.SelectSingleNode("content")!=null)
        {
            content=node.SelectSingleNode("content").InnerText;
        }
	}

	override public string ToString() {
        return string.Format("GuildhelpScript:[,id={0},title={1},content={2}]",id,title,content);
	}

}
