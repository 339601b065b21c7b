/*
 * Holds one battle object row. Parse reads the id, model, type and two data values as integers and
 * the name and description as text, skipping absent elements. ToString prints all seven fields in
 * order.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class BattleobjectScript : ScriptableBase
{
//战斗物件表
public int id;	//编号  1
public string name;	//名称  视野干扰物
public string description;	//描述  阻碍视野
public int model;	//模型  20001
public int type;	//类型  1
/// <summary>
/// Parse attaches no unit or range to data1 and data2. A missing element leaves 0, which cannot be
/// told apart from an explicit 0.
/// </summary>
public int data1;	//数值1  10
public int data2;	//数值2  10

    public BattleobjectScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = int.Parse(node.SelectSingleNode("id").InnerText);}
if (node.SelectSingleNode("name") !=null){
this.name = node.SelectSingleNode("name").InnerText;}
if (node.SelectSingleNode("description") !=null){
this.description = node.SelectSingleNode("description").InnerText;}
if (node.SelectSingleNode("model") !=null){
this.model = int.Parse(node.SelectSingleNode("model").InnerText);}
if (node.SelectSingleNode("type") !=null){
this.type = int.Parse(node.SelectSingleNode("type").InnerText);}
if (node.SelectSingleNode("data1") !=null){
this.data1 = int.Parse(node.SelectSingleNode("data1").InnerText);}
if (node.SelectSingleNode("data2") !=null){
this.data2 = int.Parse(node.SelectSingleNode("data2").InnerText);}
}
    public override string ToString()
    {
        return string.Format("BattleobjectScript:[," +
"id={0}," +
"name={1}," +
"description={2}," +
"model={3}," +
"type={4}," +
"data1={5}," +
"data2={6}]"
                 ,id ,name ,description ,model ,type ,data1 ,data2 );
    }
}
