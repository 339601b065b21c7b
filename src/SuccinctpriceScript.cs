/*
 * Parses a price row made wholly of integers from named XML children and formats it as one line
 * for logs.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SuccinctpriceScript : ScriptableBase
{
	public int type;

	public int lockNum;

	public int diamonds;

	public int gold;

	public int materialId;

	public int materialNum;

    public SuccinctpriceScript()
	{
	}

	/// <summary>
	/// Since every field is an integer, any present element must hold text int.Parse accepts, such
	/// as "150" or " -3 ". A value beyond the Int32 range, such as "3000000000", throws
	/// OverflowException.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("lockNum") != null)
		{
			this.lockNum = int.Parse(node.SelectSingleNode("lockNum").InnerText);
		}
		if (node.SelectSingleNode("diamonds") != null)
		{
			this.diamonds = int.Parse(node.SelectSingleNode("diamonds").InnerText);
		}
		if (node.SelectSingleNode("gold") != null)
		{
			this.gold = int.Parse(node.SelectSingleNode("gold").InnerText);
		}
		if (node.SelectSingleNode("materialId") != null)
		{
			this.materialId = int.Parse(node.SelectSingleNode("materialId").InnerText);
		}
		if (node.SelectSingleNode("materialNum") != null)
		{
			this.materialNum = int.Parse(node.SelectSingleNode("materialNum").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("SuccinctpriceScript:[,type={0},lockNum={1},diamonds={2},gold={3},materialId={4},materialNum={5}]", new object[]
		{
			this.type,
			this.lockNum,
			this.diamonds,
			this.gold,
			this.materialId,
			this.materialNum
		});
	}
}
