/*
 * Holds one row with an id, a name, a picture string and four integers (point, kpoint, itemid,
 * num), read from XML by Parse and printed by ToString. Missing elements leave fields at their
 * defaults. Present integer elements must hold whole numbers, so <point>10.0</point> throws
 * FormatException, while name and picture accept any text.
 */
using System.Xml;
[System.Serializable]
public class RankpointScript : ScriptableBase
{
	public int id;
	public string name;
	public string picture;
	public int point;
	public int kpoint;
	public int itemid;
	public int num;
	public RankpointScript() {
	}
	#region implemented abstract members of ScriptableBase
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("picture") != null)
		{
			this.picture = node.SelectSingleNode("picture").InnerText;
		}
		if(node.SelectSingleNode("point") != null)
		{
			this.point = int.Parse(node.SelectSingleNode("point").InnerText);
		}
		if(node.SelectSingleNode("kpoint") != null)
		{
			this.kpoint = int.Parse(node.SelectSingleNode("kpoint").InnerText);
		}
		if(node.SelectSingleNode("itemid") != null)
		{
			this.itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
		}
		if(node.SelectSingleNode("num") != null)
		{
			this.num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
	}

	public override string ToString ()
	{
		// A null name or picture prints as nothing between its equals sign and the following
		// comma.
		return string.Format("RankpointScript:[,id={0},name={1},picture={2},point={3},kpoint={4},itemid={5},num={6}]"
			,id,name,picture,point,kpoint,itemid,num);
	}
	#endregion


}
