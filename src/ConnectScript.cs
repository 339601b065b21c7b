/*
 * Parses an XML node into an id, three text fields and a type, and ToString prints all five.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class ConnectScript : ScriptableBase
{
	public int id;
	public string icon;
	public string content;
	/// <summary>
	/// Url is stored as raw InnerText. Parse neither trims nor validates it, and an empty element
	/// yields an empty string rather than null.
	/// </summary>
	public string Url;
	public int type;

	public ConnectScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		if(node.SelectSingleNode("icon") != null)
		{
			icon = node.SelectSingleNode("icon").InnerText;
		}

		if(node.SelectSingleNode("content") != null)
		{
			content = node.SelectSingleNode("content").InnerText;
		}

		if(node.SelectSingleNode("Url") != null)
		{
			Url = node.SelectSingleNode("Url").InnerText;
		}

		// type is parsed last, so a bad type value throws only after the text fields are already
		// set.
		if(node.SelectSingleNode("type") != null)
		{
			type = int.Parse(node.SelectSingleNode("type").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("ConnectScript:[,id={0},icon={1},content={2},Url={3},type={4}]", id, icon, content, Url, type);
	}
}
