/*
 * Holds one species row. Parse reads twenty-four optional child elements, all through int.Parse
 * except name and picid, which stay text, and ToString prints every field in declaration order.
 * The hs_ fields and the growth fields are read independently, with no check that hs_val_min is
 * below hs_val1 or hs_val2.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class BiomonsterScript : ScriptableBase
{
//物种表
public int id;	//编号  1
public string name;	//名称  兔人
/// <summary>
/// Stays one string even when it lists several numbers, as in the sample 34|50|80|99. Parse does
/// not split it, unlike the int-array fields in other tables.
/// </summary>
public string picid;	//图片编号  34|50|80|99
/// <summary>
/// icon is an integer here while picid is text, so an icon cell containing letters makes Parse
/// throw FormatException.
/// </summary>
public int icon;	//图标  1111
public int type;	//类型  1
public int hp;	//生命值  500
public int damage;	//伤害  40
public int range;	//射击距离  2100
public int reloadtime;	//射击冷却  5
/// <summary>
/// Stored as read. Parse does not require weights to be positive or to sum to any total, and a
/// missing element leaves 0.
/// </summary>
public int weight;	//权重  0
public int value1;	//数值1  0
public int data1;	//参数1  1
public int cd1;	//CD1  1
public int value2;	//数值2  1
public int cd2;	//CD2  5
public int hs_dur;	//变异持续时间  35
public int hs_val1;	//变异数值1  600
public int hs_val2;	//变异数值2  20
public int hs_val_min;	//变异数值最小值  50
public int hs_cd;	//变异冷却时间  120
public int hp_up;	//每秒生命值增长  10
public int atk_up;	//每秒攻击力增长  2
public int lv_up;	//等级  10
public int kill_points;	//击杀得分  10

    public BiomonsterScript()
    {
    }

/// <summary>
/// Each present field costs two SelectSingleNode calls, one to test and one to read, so a node with
/// every element takes 48 lookups. A FormatException on any number stops the rest of the row from
/// being read.
/// </summary>
public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = int.Parse(node.SelectSingleNode("id").InnerText);}
if (node.SelectSingleNode("name") !=null){
this.name = node.SelectSingleNode("name").InnerText;}
if (node.SelectSingleNode("picid") !=null){
this.picid = node.SelectSingleNode("picid").InnerText;}
if (node.SelectSingleNode("icon") !=null){
this.icon = int.Parse(node.SelectSingleNode("icon").InnerText);}
if (node.SelectSingleNode("type") !=null){
this.type = int.Parse(node.SelectSingleNode("type").InnerText);}
if (node.SelectSingleNode("hp") !=null){
this.hp = int.Parse(node.SelectSingleNode("hp").InnerText);}
if (node.SelectSingleNode("damage") !=null){
this.damage = int.Parse(node.SelectSingleNode("damage").InnerText);}
if (node.SelectSingleNode("range") !=null){
this.range = int.Parse(node.SelectSingleNode("range").InnerText);}
if (node.SelectSingleNode("reloadtime") !=null){
this.reloadtime = int.Parse(node.SelectSingleNode("reloadtime").InnerText);}
if (node.SelectSingleNode("weight") !=null){
this.weight = int.Parse(node.SelectSingleNode("weight").InnerText);}
if (node.SelectSingleNode("value1") !=null){
this.value1 = int.Parse(node.SelectSingleNode("value1").InnerText);}
if (node.SelectSingleNode("data1") !=null){
this.data1 = int.Parse(node.SelectSingleNode("data1").InnerText);}
if (node.SelectSingleNode("cd1") !=null){
this.cd1 = int.Parse(node.SelectSingleNode("cd1").InnerText);}
if (node.SelectSingleNode("value2") !=null){
this.value2 = int.Parse(node.SelectSingleNode("value2").InnerText);}
if (node.SelectSingleNode("cd2") !=null){
this.cd2 = int.Parse(node.SelectSingleNode("cd2").InnerText);}
if (node.SelectSingleNode("hs_dur") !=null){
this.hs_dur = int.Parse(node.SelectSingleNode("hs_dur").InnerText);}
if (node.SelectSingleNode("hs_val1") !=null){
this.hs_val1 = int.Parse(node.SelectSingleNode("hs_val1").InnerText);}
if (node.SelectSingleNode("hs_val2") !=null){
this.hs_val2 = int.Parse(node.SelectSingleNode("hs_val2").InnerText);}
if (node.SelectSingleNode("hs_val_min") !=null){
this.hs_val_min = int.Parse(node.SelectSingleNode("hs_val_min").InnerText);}
if (node.SelectSingleNode("hs_cd") !=null){
this.hs_cd = int.Parse(node.SelectSingleNode("hs_cd").InnerText);}
if (node.SelectSingleNode("hp_up") !=null){
this.hp_up = int.Parse(node.SelectSingleNode("hp_up").InnerText);}
if (node.SelectSingleNode("atk_up") !=null){
this.atk_up = int.Parse(node.SelectSingleNode("atk_up").InnerText);}
if (node.SelectSingleNode("lv_up") !=null){
this.lv_up = int.Parse(node.SelectSingleNode("lv_up").InnerText);}
if (node.SelectSingleNode("kill_points") !=null){
this.kill_points = int.Parse(node.SelectSingleNode("kill_points").InnerText);}
}
    /// <summary>
    /// Placeholder numbers run from 0 to 23 and must match the argument order. For example,
    /// kill_points is {23} and is the last argument.
    /// </summary>
    public override string ToString()
    {
        return string.Format("BiomonsterScript:[," +
"id={0}," +
"name={1}," +
"picid={2}," +
"icon={3}," +
"type={4}," +
"hp={5}," +
"damage={6}," +
"range={7}," +
"reloadtime={8}," +
"weight={9}," +
"value1={10}," +
"data1={11}," +
"cd1={12}," +
"value2={13}," +
"cd2={14}," +
"hs_dur={15}," +
"hs_val1={16}," +
"hs_val2={17}," +
"hs_val_min={18}," +
"hs_cd={19}," +
"hp_up={20}," +
"atk_up={21}," +
"lv_up={22}," +
"kill_points={23}]"
                 ,id ,name ,picid ,icon ,type ,hp ,damage ,range ,reloadtime ,weight ,value1 ,data1 ,cd1 ,value2 ,cd2 ,hs_dur ,hs_val1 ,hs_val2 ,hs_val_min ,hs_cd ,hp_up ,atk_up ,lv_up ,kill_points );
    }
}
