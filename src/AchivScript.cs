/*
 * Holds one achievement row. Parse fills the integer id and five text fields from their elements,
 * each only when the element exists, and ToString prints all six on one line.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class AchivScript : ScriptableBase
{
//成就表
public int id;	//成就ID  111
public string name;	//成就名称  枪械大师
public string cdes;	//中文特殊效果描述  文本01
public string edes;	//英文特殊效果描述  文本02
public string des;	//达成条件描述  累计获得五把枪
/// <summary>
/// Kept as raw text. Parse does not check its format or whether it differs from other rows.
/// </summary>
public string uuid;	//唯一标识

    public AchivScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = int.Parse(node.SelectSingleNode("id").InnerText);}
if (node.SelectSingleNode("name") !=null){
this.name = node.SelectSingleNode("name").InnerText;}
if (node.SelectSingleNode("cdes") !=null){
this.cdes = node.SelectSingleNode("cdes").InnerText;}
if (node.SelectSingleNode("edes") !=null){
this.edes = node.SelectSingleNode("edes").InnerText;}
if (node.SelectSingleNode("des") !=null){
this.des = node.SelectSingleNode("des").InnerText;}
if (node.SelectSingleNode("uuid") !=null){
this.uuid = node.SelectSingleNode("uuid").InnerText;}
}
    public override string ToString()
    {
        return string.Format("AchivScript:[," +
"id={0}," +
"name={1}," +
"cdes={2}," +
"edes={3}," +
"des={4}," +
"uuid={5}]"
                 ,id ,name ,cdes ,edes ,des ,uuid );
    }
}
