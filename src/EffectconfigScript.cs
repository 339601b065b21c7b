/*
 * Parses one record from XML: effectid and paramtype via int.Parse, the names and paramval as raw
 * text, and offset and rotation as float arrays from ParseToFloatArr. ToString prints all seven
 * values.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class EffectconfigScript : ScriptableBase
{
	public int effectid;
	public string effectname;
	public string bonename;
	/// <summary>
	/// offset and rotation stay null when their elements are missing, and Parse does not check
	/// their lengths, so code that indexes them must check for null and the count first.
	/// </summary>
	public float[] offset;
	public float[] rotation;
	public int paramtype;
	public string paramval;

	public EffectconfigScript()
	{
	}
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("effectid") != null)
		{
			effectid = int.Parse(node.SelectSingleNode("effectid").InnerText);
		}

		if(node.SelectSingleNode("effectname") != null)
		{
			effectname = node.SelectSingleNode("effectname").InnerText;
		}

		if(node.SelectSingleNode("bonename") != null)
		{
			bonename = node.SelectSingleNode("bonename").InnerText;
		}

		if(node.SelectSingleNode("offset") != null)
		{
			offset = ParseToFloatArr(node.SelectSingleNode("offset").InnerText);
		}

		if(node.SelectSingleNode("rotation") != null)
		{
			rotation = ParseToFloatArr(node.SelectSingleNode("rotation").InnerText);
		}

		if(node.SelectSingleNode("paramtype") != null)
		{
			paramtype = int.Parse(node.SelectSingleNode("paramtype").InnerText);
		}

		if(node.SelectSingleNode("paramval") != null)
		{
			paramval = node.SelectSingleNode("paramval").InnerText;
		}

	}





	/// <summary>
	/// In ToString the float arrays print as System.Single[], not as their numbers.
	/// </summary>
	public override string ToString()
	{
		return string.Format("EffectconfigScript:[,effectid={0},effectname={1},bonename={2},offset={3},rotation={4},paramtype={5},paramval={6}]", effectid, effectname, bonename, offset, rotation, paramtype, paramval);
	}
}
