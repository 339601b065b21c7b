/*
 * Holds one row with an id, a name, picid and modeid text and a show number, filled from XML by
 * Parse and printed by ToString. picid and modeid are stored as raw strings, so a value such as
 * 007 keeps its leading zeros. id and show go through int.Parse and throw on empty or non-numeric
 * text.
 */
using System.Xml;
[System.Serializable]
public class PvpmodeScript : ScriptableBase
{
	public int id;
	public string name;
	public string picid;
	public int show;
	public string modeid;
	public PvpmodeScript() {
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
		if(node.SelectSingleNode("picid") != null)
		{
			this.picid = node.SelectSingleNode("picid").InnerText;
		}
		if(node.SelectSingleNode("show") != null)
		{
			this.show = int.Parse(node.SelectSingleNode("show").InnerText);
		}
		if(node.SelectSingleNode("modeid") != null)
		{
			this.modeid = node.SelectSingleNode("modeid").InnerText;
		}
	}

	public override string ToString ()
	{
		return string.Format("PvpmodeScript:[,id={0},name={1},picid={2},show={3},modeid={4}]"
			,id,name,picid,show,modeid);
	}
	#endregion


}
