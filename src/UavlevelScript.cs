using System;
using System.Xml;

/// <summary>
/// Drone level row: the level, the exp it needs and its gold cost.
/// </summary>
[Serializable]
public class UavlevelScript : ScriptableBase
{
	public int level;

	public int exp;

	public int gold;

	public UavlevelScript()
	{
	}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("level") != null)
		{
			this.level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if (node.SelectSingleNode("exp") != null)
		{
			this.exp = int.Parse(node.SelectSingleNode("exp").InnerText);
		}
		if (node.SelectSingleNode("gold") != null)
		{
			this.gold = int.Parse(node.SelectSingleNode("gold").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("UavlevelScript:[,level={0},exp={1},gold={2}]", level, exp, gold);
	}
}
