/*
 * Reads one row from XML holding an id, a name, a step, two probability values and a min/max pair,
 * all integers except the name, and prints them.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SuccinctScript : ScriptableBase
{
	public int id;

	public string name;

	public int step;

	public int comProbability;

	public int senProbability;

	public int minValue;

	public int maxValue;

    public SuccinctScript()
	{
	}

	/// <summary>
	/// Values are stored exactly as parsed. Nothing compares minValue with maxValue, and nothing
	/// bounds the two probabilities.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("step") != null)
		{
			this.step = int.Parse(node.SelectSingleNode("step").InnerText);
		}
		// XPath element names are case-sensitive, so the data must spell comProbability and
		// senProbability with the capital P.
		if (node.SelectSingleNode("comProbability") != null)
		{
			this.comProbability = int.Parse(node.SelectSingleNode("comProbability").InnerText);
		}
		if (node.SelectSingleNode("senProbability") != null)
		{
			this.senProbability = int.Parse(node.SelectSingleNode("senProbability").InnerText);
		}
		if (node.SelectSingleNode("minValue") != null)
		{
			this.minValue = int.Parse(node.SelectSingleNode("minValue").InnerText);
		}
		if (node.SelectSingleNode("maxValue") != null)
		{
			this.maxValue = int.Parse(node.SelectSingleNode("maxValue").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("SuccinctScript:[,id={0},name={1},step={2},comProbability={3},senProbability={4},minValue={5},maxValue={6}]", new object[]
		{
			this.id,
			this.name,
			this.step,
			this.comProbability,
			this.senProbability,
			this.minValue,
			this.maxValue
		});
	}
}
