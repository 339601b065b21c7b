/*
 * Reads an integer resType and a text resName from an XML node's children. For example, with
 * resType 2 and resName "ui", ToString returns "ConfigdataScript:[,resType=2,resName=ui]".
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class ConfigdataScript : ScriptableBase
{
	public int resType;
	public string resName;

	public ConfigdataScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("resType") != null)
		{
			resType = int.Parse(node.SelectSingleNode("resType").InnerText);
		}

		if(node.SelectSingleNode("resName") != null)
		{
			resName = node.SelectSingleNode("resName").InnerText;
		}

	}





	public override string ToString()
	{
		return string.Format("ConfigdataScript:[,resType={0},resName={1}]", resType, resName);
	}
}
