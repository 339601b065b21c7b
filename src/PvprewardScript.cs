/*
 * Holds one row of five integers read from XML by Parse and printed by ToString. Every field uses
 * int.Parse, so any element that is present but empty or non-numeric throws. Absent elements leave
 * 0 on a fresh instance.
 */
using System.Xml;
[System.Serializable]
public class PvprewardScript : ScriptableBase
{
	public int id;
	public int lvevl;
	public int item1;
	public int num1;
	public int chance;
	public PvprewardScript() {
	}
	#region implemented abstract members of ScriptableBase
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("lvevl") != null)
		{
			// The element is looked up as lvevl, spelled exactly like the field, so the XML must
			// use that name or the field stays 0.
			this.lvevl = int.Parse(node.SelectSingleNode("lvevl").InnerText);
		}
		if(node.SelectSingleNode("item1") != null)
		{
			this.item1 = int.Parse(node.SelectSingleNode("item1").InnerText);
		}
		if(node.SelectSingleNode("num1") != null)
		{
			this.num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
		}
		if(node.SelectSingleNode("chance") != null)
		{
			this.chance = int.Parse(node.SelectSingleNode("chance").InnerText);
		}
	}

	public override string ToString ()
	{
		return string.Format("PvprewardScript:[,id={0},lvevl={1},item1={2},num1={3},chance={4}]"
			,id,lvevl,item1,num1,chance);
	}
	#endregion


}
