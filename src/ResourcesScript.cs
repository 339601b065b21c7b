/*
 * Holds one row with an id, a name and three integers called type, unload and version, read from
 * XML by Parse and printed by ToString. Missing elements leave 0 or null on a fresh instance.
 */
using System.Xml;
[System.Serializable]
public class ResourcesScript : ScriptableBase
{
	public int id;
	public string name;
	public int type;
	public int unload;
	public int version;
	public ResourcesScript() {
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
		if(node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("unload") != null)
		{
			this.unload = int.Parse(node.SelectSingleNode("unload").InnerText);
		}
		if(node.SelectSingleNode("version") != null)
		{
			// version is read with int.Parse like the other integers, so a dotted value such as
			// 1.2 throws FormatException instead of being stored.
			this.version = int.Parse(node.SelectSingleNode("version").InnerText);
		}
	}

	public override string ToString ()
	{
		return string.Format("ResourcesScript:[,id={0},name={1},type={2},unload={3},version={4}]"
			,id,name,type,unload,version);
	}
	#endregion


}
