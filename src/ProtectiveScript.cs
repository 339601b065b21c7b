/*
 * Holds one protective equipment record parsed from an XML node. It carries identity and display
 * text, integer class, quality, value, repair, durability and defence figures, three data slots
 * and a source list. Parse maps each child element to a field, converting numbers with int.Parse
 * and passing the source text to the inherited ParseToStrArr helper, and ToString formats every
 * field in order.
 */
using UnityEngine;
using System;

[Serializable]
public class ProtectiveScript : ScriptableBase
{
	public int id;
	public string name;
	public string description;
	public string spriteid;
	/// <summary>
	/// Filled from the XML element named class, because class is a reserved word in C#; ToString
	/// labels it class again.
	/// </summary>
	public int classType;
	public int subclass;
	public int quality;
	public int value;
	public int repairgold;
	public int durable;
	public int weaponsoft;
	public int headDef;
	public int bodyDef;
	public int boomDef;
	public int data1;
	public int data2;
	public int data3;
	/// <summary>
	/// Stays null when the source element is absent, so check it before indexing.
	/// </summary>
	public string[] source;

	
	public ProtectiveScript()
	{
	}
	
	/// <summary>
	/// Elements are read in declaration order, so a malformed number in durable stops parsing there
	/// and leaves weaponsoft through source at their previous values.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("description") != null)
			description = node.SelectSingleNode("description").InnerText;
		if(node.SelectSingleNode("spriteid") != null)
			spriteid = node.SelectSingleNode("spriteid").InnerText;
		if(node.SelectSingleNode("class") != null)
			classType = int.Parse(node.SelectSingleNode("class").InnerText);
		if(node.SelectSingleNode("subclass") != null)
			subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
		if(node.SelectSingleNode("quality") != null)
			quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		if(node.SelectSingleNode("value") != null)
			value = int.Parse(node.SelectSingleNode("value").InnerText);
		if(node.SelectSingleNode("repairgold") != null)
			repairgold = int.Parse(node.SelectSingleNode("repairgold").InnerText);
		if(node.SelectSingleNode("durable") != null)
			durable = int.Parse(node.SelectSingleNode("durable").InnerText);
		if(node.SelectSingleNode("weaponsoft") != null)
			weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		if(node.SelectSingleNode("headDef") != null)
			headDef = int.Parse(node.SelectSingleNode("headDef").InnerText);
		if(node.SelectSingleNode("bodyDef") != null)
			bodyDef = int.Parse(node.SelectSingleNode("bodyDef").InnerText);
		if(node.SelectSingleNode("boomDef") != null)
			boomDef = int.Parse(node.SelectSingleNode("boomDef").InnerText);
		if(node.SelectSingleNode("data1") != null)
			data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		if(node.SelectSingleNode("data2") != null)
			data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
		if(node.SelectSingleNode("data3") != null)
			data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
		if(node.SelectSingleNode("source") != null)
			source = ParseToStrArr(node.SelectSingleNode("source").InnerText);
	}
	
	public override string ToString() {
		// source appears in the output as the array type name rather than as its entries.
		return string.Format("ProtectiveScript:[,id={0},name={1},description={2},spriteid={3},class={4},subclass={5},quality={6},value={7},repairgold={8},durable={9},weaponsoft={10},headDef={11},bodyDef={12},boomDef={13},data1={14},data2={15},data3={16},source={17}]",id,name,description,spriteid,classType,subclass,quality,value,repairgold,durable,weaponsoft,headDef,bodyDef,boomDef,data1,data2,data3,source);
	}
}
