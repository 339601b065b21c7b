/*
 * Has the same shape as BuffScript: Parse fills each public field from the same-named child
 * element of the given node, and ToString formats all six. The difference is buffFx, which is an
 * int here and goes through int.Parse, so a non-numeric value throws a FormatException instead of
 * being stored.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class BuffdataScript : ScriptableBase
{
	public int id;
	public string name;
	public int type;
	public int duration;
	public int triggerInterval;
	public int buffFx;

	public BuffdataScript()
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

		// A missing buffFx element leaves the field at 0 on a new instance, not null.
		if(node.SelectSingleNode("buffFx") != null)
		{
			buffFx = int.Parse(node.SelectSingleNode("buffFx").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("BuffdataScript:[,id={0},name={1},type={2},duration={3},triggerInterval={4},buffFx={5}]", id, name, type, duration, triggerInterval, buffFx);
	}
}
