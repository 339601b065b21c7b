/*
 * Holds one sixteen-field record read from XML. Parse keeps the text of name and picid and
 * converts every other present child element with int.Parse, and ToString prints the fields in
 * declaration order. Two XML names differ from their fields because they are C# keywords: class
 * fills classType and switch fills isswitch. Absent elements leave fields as they were.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class HeadportraitScript:ScriptableBase
{
	public int id;
	public string name;
	public string picid;
	/// <summary>
	/// Filled from the element named class; ToString labels it class too.
	/// </summary>
	public int classType;
	public int subclass;
	public int position;
	public int serverclass;
	public int behavior;
	public int data1;
	public int data2;
	public int data3;
	/// <summary>
	/// Filled from the element named switch, and printed under that name.
	/// </summary>
	public int isswitch;
	public int type;
	public int paytype;
	public int value;
	public int num;

	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if(node.SelectSingleNode("name")!=null)
        {
            name=node.SelectSingleNode("name").InnerText;
        }
        if(node.SelectSingleNode("picid")!=null)
        {
            // picid is kept as text rather than parsed to a number, so any characters are
            // accepted.
            picid=node.SelectSingleNode("picid").InnerText;
        }
        if(node.SelectSingleNode("class")!=null)
        {
            classType=int.Parse(node.SelectSingleNode("class").InnerText);
        }
        if(node.SelectSingleNode("subclass")!=null)
        {
            subclass=int.Parse(node.SelectSingleNode("subclass").InnerText);
        }
        if(node.SelectSingleNode("position")!=null)
        {
            position=int.Parse(node.SelectSingleNode("position").InnerText);
        }
        if(node.SelectSingleNode("serverclass")!=null)
        {
            serverclass=int.Parse(node.SelectSingleNode("serverclass").InnerText);
        }
        if(node.SelectSingleNode("behavior")!=null)
        {
            behavior=int.Parse(node.SelectSingleNode("behavior").InnerText);
        }
        // data1 to data3 are parsed independently; each stays zero on a new instance when its
        // element is missing.
        if(node.SelectSingleNode("data1")!=null)
        {
            data1=int.Parse(node.SelectSingleNode("data1").InnerText);
        }
        if(node.SelectSingleNode("data2")!=null)
        {
            data2=int.Parse(node.SelectSingleNode("data2").InnerText);
        }
        if(node.SelectSingleNode("data3")!=null)
        {
            data3=int.Parse(node.SelectSingleNode("data3").InnerText);
        }
        if(node.SelectSingleNode("switch")!=null)
        {
            isswitch=int.Parse(node.SelectSingleNode("switch").InnerText);
        }
        if(node.SelectSingleNode("type")!=null)
        {
            type=int.Parse(node.SelectSingleNode("type").InnerText);
        }
        if(node.SelectSingleNode("paytype")!=null)
        {
            paytype=int.Parse(node.SelectSingleNode("paytype").InnerText);
        }
        if(node.SelectSingleNode("value")!=null)
        {
            value=int.Parse(node.SelectSingleNode("value").InnerText);
        }
        if(node.SelectSingleNode("num")!=null)
        {
            num=int.Parse(node.SelectSingleNode("num").InnerText);
        }
	}

	/// <summary>
	/// The labels use the XML names class and switch, so this output can be matched against the
	/// source data rather than against the field names.
	/// </summary>
	override public string ToString() {
        return string.Format("HeadportraitScript:[,id={0},name={1},picid={2},class={3},subclass={4},position={5},serverclass={6},behavior={7},data1={8},data2={9},data3={10},switch={11},type={12},paytype={13},value={14},num={15}]",id,name,picid,classType,subclass,position,serverclass,behavior,data1,data2,data3,isswitch,type,paytype,value,num);
	}

}
