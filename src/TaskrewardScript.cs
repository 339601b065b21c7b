/*
 * Parses a task reward row of integers from XML, made of id, chance, diamond and two item/count
 * pairs, and formats it as one line.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class TaskrewardScript : ScriptableBase
{
	public int id;

	public int chance;

	public int diamond;

	public int item1;

	public int num1;

	public int item2;

	public int num2;

    public TaskrewardScript()
	{
	}

	/// <summary>
	/// item1 pairs with num1 and item2 with num2 only by naming. Parse reads each element
	/// independently, so a row may set an item with no count, leaving that count at 0.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("chance") != null)
		{
			this.chance = int.Parse(node.SelectSingleNode("chance").InnerText);
		}
		if (node.SelectSingleNode("diamond") != null)
		{
			this.diamond = int.Parse(node.SelectSingleNode("diamond").InnerText);
		}
		if (node.SelectSingleNode("item1") != null)
		{
			this.item1 = int.Parse(node.SelectSingleNode("item1").InnerText);
		}
		if (node.SelectSingleNode("num1") != null)
		{
			this.num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
		}
		if (node.SelectSingleNode("item2") != null)
		{
			this.item2 = int.Parse(node.SelectSingleNode("item2").InnerText);
		}
		if (node.SelectSingleNode("num2") != null)
		{
			this.num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("TaskrewardScript:[,id={0},chance={1},diamond={2},item1={3},num1={4},item2={5},num2={6}]", new object[]
		{
			this.id,
			this.chance,
			this.diamond,
			this.item1,
			this.num1,
			this.item2,
			this.num2
		});
	}
}
