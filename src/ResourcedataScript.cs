/*
 * Holds one row that pairs an id with a resName string and two integer parameters, filled from XML
 * by Parse and printed by ToString. Only resName is text; id, paramA and paramB go through
 * int.Parse, which reads <paramA> +5 </paramA> as 5 but throws on empty text.
 */
using System.Xml;
[System.Serializable]
public class ResourcedataScript : ScriptableBase
{
	public int id;
	public string resName;
	public int paramA;
	public int paramB;
	public ResourcedataScript() {
	}
	#region implemented abstract members of ScriptableBase
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("resName") != null)
		{
			this.resName = node.SelectSingleNode("resName").InnerText;
		}
		if(node.SelectSingleNode("paramA") != null)
		{
			this.paramA = int.Parse(node.SelectSingleNode("paramA").InnerText);
		}
		if(node.SelectSingleNode("paramB") != null)
		{
			this.paramB = int.Parse(node.SelectSingleNode("paramB").InnerText);
		}
	}

	public override string ToString ()
	{
		return string.Format("ResourcedataScript:[,id={0},resName={1},paramA={2},paramB={3}]"
			,id,resName,paramA,paramB);
	}
	#endregion


}
