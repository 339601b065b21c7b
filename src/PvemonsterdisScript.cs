/*
 * Holds one row that pairs an id with monsterid and itemPos lists and a few integer settings,
 * filled from XML by Parse and printed by ToString. The two list fields go through the inherited
 * ParseToIntArr and stay null on a fresh instance when their elements are missing. The other
 * fields use int.Parse, so an empty element such as <radius/> throws FormatException.
 */
using System.Xml;
[System.Serializable]
public class PvemonsterdisScript : ScriptableBase
{
	public int id;
	public int[] monsterid;
	public int[] itemPos;
	public int radius;
	public int monsterNum;
	public int condition;
	public int conditionParam;
	public PvemonsterdisScript() {
	}
	#region implemented abstract members of ScriptableBase
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("monsterid") != null)
		{
			this.monsterid = ParseToIntArr(node.SelectSingleNode("monsterid").InnerText);
		}
		if(node.SelectSingleNode("itemPos") != null)
		{
			this.itemPos = ParseToIntArr(node.SelectSingleNode("itemPos").InnerText);
		}
		if(node.SelectSingleNode("radius") != null)
		{
			this.radius = int.Parse(node.SelectSingleNode("radius").InnerText);
		}
		if(node.SelectSingleNode("monsterNum") != null)
		{
			this.monsterNum = int.Parse(node.SelectSingleNode("monsterNum").InnerText);
		}
		if(node.SelectSingleNode("condition") != null)
		{
			this.condition = int.Parse(node.SelectSingleNode("condition").InnerText);
		}
		if(node.SelectSingleNode("conditionParam") != null)
		{
			this.conditionParam = int.Parse(node.SelectSingleNode("conditionParam").InnerText);
		}
	}

	public override string ToString ()
	{
		// The two array fields print as their type name here, not as their contents.
		return string.Format("PvemonsterdisScript:[,id={0},monsterid={1},itemPos={2},radius={3},monsterNum={4},condition={5},conditionParam={6}]"
			,id,monsterid,itemPos,radius,monsterNum,condition,conditionParam);
	}
	#endregion


}
