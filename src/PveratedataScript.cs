/*
 * Holds one row with an id, a name, a type and two integer parameters, read from XML by Parse and
 * printed by ToString. Missing elements leave fields at their defaults, while empty ones make
 * int.Parse throw. name is the only field stored as raw text, so it is the only read that cannot
 * fail on its content.
 */
using System.Xml;
[System.Serializable]
public class PveratedataScript : ScriptableBase
{
	public int id;
	public string name;
	public int type;
	public int param1;
	public int param2;
	public PveratedataScript() {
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
		if(node.SelectSingleNode("param1") != null)
		{
			this.param1 = int.Parse(node.SelectSingleNode("param1").InnerText);
		}
		if(node.SelectSingleNode("param2") != null)
		{
			this.param2 = int.Parse(node.SelectSingleNode("param2").InnerText);
		}
	}

	public override string ToString ()
	{
		return string.Format("PveratedataScript:[,id={0},name={1},type={2},param1={3},param2={4}]"
			,id,name,type,param1,param2);
	}
	#endregion


}
