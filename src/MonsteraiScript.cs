/*
 * Holds one monster AI rule parsed from an XML node: a name plus integer trigger and event codes
 * with their parameters and a continueid. Each value is copied from the child element of the same
 * name when that element is present, and ToString lists all eleven fields in declaration order.
 */
using UnityEngine;
using System;

[Serializable]
public class MonsteraiScript : ScriptableBase
{
	public int id;
	public string name;
	public int triggertype;
	public int parameter1;
	public int parameter2;
	public int parameter3;
	public int eventtype;
	public int parameter4;
	public int parameter5;
	public int parameter6;
	public int continueid;

	
	public MonsteraiScript()
	{
	}
	
	/// <summary>
	/// A missing child leaves its field unchanged, so calling Parse again on the same instance with
	/// a sparser node mixes old and new values. A malformed number aborts the method part-way with
	/// an exception.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("triggertype") != null)
			triggertype = int.Parse(node.SelectSingleNode("triggertype").InnerText);
		if(node.SelectSingleNode("parameter1") != null)
			parameter1 = int.Parse(node.SelectSingleNode("parameter1").InnerText);
		if(node.SelectSingleNode("parameter2") != null)
			parameter2 = int.Parse(node.SelectSingleNode("parameter2").InnerText);
		if(node.SelectSingleNode("parameter3") != null)
			parameter3 = int.Parse(node.SelectSingleNode("parameter3").InnerText);
		if(node.SelectSingleNode("eventtype") != null)
			eventtype = int.Parse(node.SelectSingleNode("eventtype").InnerText);
		if(node.SelectSingleNode("parameter4") != null)
			parameter4 = int.Parse(node.SelectSingleNode("parameter4").InnerText);
		if(node.SelectSingleNode("parameter5") != null)
			parameter5 = int.Parse(node.SelectSingleNode("parameter5").InnerText);
		if(node.SelectSingleNode("parameter6") != null)
			parameter6 = int.Parse(node.SelectSingleNode("parameter6").InnerText);
		if(node.SelectSingleNode("continueid") != null)
			continueid = int.Parse(node.SelectSingleNode("continueid").InnerText);
	}
	
	public override string ToString() {
		// Placeholders 0 to 10 match the argument list one to one, so adding a field means editing
		// both together.
		return string.Format("MonsteraiScript:[,id={0},name={1},triggertype={2},parameter1={3},parameter2={4},parameter3={5},eventtype={6},parameter4={7},parameter5={8},parameter6={9},continueid={10}]",id,name,triggertype,parameter1,parameter2,parameter3,eventtype,parameter4,parameter5,parameter6,continueid);
	}
}
