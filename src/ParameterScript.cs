/*
 * Holds an id, a description and a float array that the inherited ParseToFloatArr helper builds
 * from the num element's text.
 */
using UnityEngine;
using System;

[Serializable]
public class ParameterScript : ScriptableBase
{
	public int id;
	public float[] num;
	public string des;

	
	public ParameterScript()
	{
	}
	
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("num") != null)
			num = ParseToFloatArr(node.SelectSingleNode("num").InnerText);
		if(node.SelectSingleNode("des") != null)
			des = node.SelectSingleNode("des").InnerText;
	}
	
	public override string ToString() {
		// Passed to string.Format, the num array prints as its type name, not its values.
		return string.Format("ParameterScript:[,id={0},num={1},des={2}]",id,num,des);
	}
}
