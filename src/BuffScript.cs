/*
 * Holds one buff record read from XML: Parse copies the text of same-named child elements into the
 * public fields, and ToString prints them back in declaration order. A field whose element is
 * missing keeps its current value, so on a fresh instance it stays 0 or null.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class BuffScript : ScriptableBase
{
	public int id;
	public string name;
	public int type;
	public int duration;
	public int triggerInterval;
	public string buffFx;

	public BuffScript()
	{
	}
	/// <summary>
	/// A failing int.Parse, for example on "abc" or an empty element, throws after the earlier
	/// fields were already set, which leaves the object partly updated.
	/// </summary>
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

		if(node.SelectSingleNode("type") != null)
		{
			type = int.Parse(node.SelectSingleNode("type").InnerText);
		}

		if(node.SelectSingleNode("duration") != null)
		{
			duration = int.Parse(node.SelectSingleNode("duration").InnerText);
		}

		if(node.SelectSingleNode("triggerInterval") != null)
		{
			triggerInterval = int.Parse(node.SelectSingleNode("triggerInterval").InnerText);
		}

		if(node.SelectSingleNode("buffFx") != null)
		{
			buffFx = node.SelectSingleNode("buffFx").InnerText;
		}

	}





	public override string ToString()
	{
		return string.Format("BuffScript:[,id={0},name={1},type={2},duration={3},triggerInterval={4},buffFx={5}]", id, name, type, duration, triggerInterval, buffFx);
	}
}
