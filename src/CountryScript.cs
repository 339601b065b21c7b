/*
 * Reads an id and two text fields, name and flge, from an XML node's child elements, and prints
 * them in ToString.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CountryScript : ScriptableBase
{
	public int id;
	public string name;
	public string flge;

	public CountryScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		if(node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}

		// flge keeps the element's raw text and is not parsed, so any string the XML holds is
		// accepted.
		if(node.SelectSingleNode("flge") != null)
		{
			flge = node.SelectSingleNode("flge").InnerText;
		}

	}





	public override string ToString()
	{
		return string.Format("CountryScript:[,id={0},name={1},flge={2}]", id, name, flge);
	}
}
