/*
 * Holds one AI map row. Parse reads each optional element by name, using int.Parse for single
 * numbers and the inherited ParseToIntArr for the aiweapons list, and ToString prints all
 * twenty-four fields on one line. The three clearance/data pairs and the three item/num pairs are
 * read independently, so one pair can be filled while another stays 0.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class AimapScript : ScriptableBase
{
//AI地图测试
public int id;	//地图ID  001
public string chaptername;	//英文名  嘎嘎
public string name;	//名称  admin001
public string des;	//说明
/// <summary>
/// Left null, not an empty array, when the aiweapons element is absent, so code reading it has to
/// allow for null.
/// </summary>
public int[] aiweapons;	//AI武器  0|1
public int mapid;	//地图id  1
public int modes;	//模式  1
public int roundtime;	//时间  0
public int player;	//总人数  3
public int clearance1;	//胜利条件1  1
public int data1;	//达成条件1  0
public int clearance2;	//胜利条件2  1
public int data2;	//达成条件2  0
public int clearance3;	//胜利条件3  1
public int data3;	//达成条件3  0
public int item1;	//道具1  1
public int num1;	//道具1数量  10
public int item2;	//道具2  1
public int num2;	//道具2数量  5
public int item3;	//道具3  1
public int num3;	//道具3数量  1
public int exp;	//经验(*)  100
public string music;	//背景音乐  背景音乐
/// <summary>
/// Parse does not compare this count with the length of aiweapons; the two are read separately.
/// </summary>
public int mapweapons;	//已配置的地图武器数  2

    public AimapScript()
    {
    }

/// <summary>
/// As with the scalar fields in the other tables, an element that is present but empty makes
/// int.Parse throw FormatException. The fields after it are then left unread.
/// </summary>
public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = int.Parse(node.SelectSingleNode("id").InnerText);}
if (node.SelectSingleNode("chaptername") !=null){
this.chaptername = node.SelectSingleNode("chaptername").InnerText;}
if (node.SelectSingleNode("name") !=null){
this.name = node.SelectSingleNode("name").InnerText;}
if (node.SelectSingleNode("des") !=null){
this.des = node.SelectSingleNode("des").InnerText;}
if (node.SelectSingleNode("aiweapons") !=null){
// Conversion from text to an int array is handed to ParseToIntArr, inherited from the base class.
// That method decides how the text is split and how bad entries are handled.
this.aiweapons = ParseToIntArr(node.SelectSingleNode("aiweapons").InnerText);}
if (node.SelectSingleNode("mapid") !=null){
this.mapid = int.Parse(node.SelectSingleNode("mapid").InnerText);}
if (node.SelectSingleNode("modes") !=null){
this.modes = int.Parse(node.SelectSingleNode("modes").InnerText);}
if (node.SelectSingleNode("roundtime") !=null){
this.roundtime = int.Parse(node.SelectSingleNode("roundtime").InnerText);}
if (node.SelectSingleNode("player") !=null){
this.player = int.Parse(node.SelectSingleNode("player").InnerText);}
if (node.SelectSingleNode("clearance1") !=null){
this.clearance1 = int.Parse(node.SelectSingleNode("clearance1").InnerText);}
if (node.SelectSingleNode("data1") !=null){
this.data1 = int.Parse(node.SelectSingleNode("data1").InnerText);}
if (node.SelectSingleNode("clearance2") !=null){
this.clearance2 = int.Parse(node.SelectSingleNode("clearance2").InnerText);}
if (node.SelectSingleNode("data2") !=null){
this.data2 = int.Parse(node.SelectSingleNode("data2").InnerText);}
if (node.SelectSingleNode("clearance3") !=null){
this.clearance3 = int.Parse(node.SelectSingleNode("clearance3").InnerText);}
if (node.SelectSingleNode("data3") !=null){
this.data3 = int.Parse(node.SelectSingleNode("data3").InnerText);}
if (node.SelectSingleNode("item1") !=null){
this.item1 = int.Parse(node.SelectSingleNode("item1").InnerText);}
if (node.SelectSingleNode("num1") !=null){
this.num1 = int.Parse(node.SelectSingleNode("num1").InnerText);}
if (node.SelectSingleNode("item2") !=null){
this.item2 = int.Parse(node.SelectSingleNode("item2").InnerText);}
if (node.SelectSingleNode("num2") !=null){
this.num2 = int.Parse(node.SelectSingleNode("num2").InnerText);}
if (node.SelectSingleNode("item3") !=null){
this.item3 = int.Parse(node.SelectSingleNode("item3").InnerText);}
if (node.SelectSingleNode("num3") !=null){
this.num3 = int.Parse(node.SelectSingleNode("num3").InnerText);}
if (node.SelectSingleNode("exp") !=null){
this.exp = int.Parse(node.SelectSingleNode("exp").InnerText);}
if (node.SelectSingleNode("music") !=null){
this.music = node.SelectSingleNode("music").InnerText;}
if (node.SelectSingleNode("mapweapons") !=null){
this.mapweapons = int.Parse(node.SelectSingleNode("mapweapons").InnerText);}
}
    public override string ToString()
    {
        return string.Format("AimapScript:[," +
"id={0}," +
"chaptername={1}," +
"name={2}," +
"des={3}," +
"aiweapons={4}," +
"mapid={5}," +
"modes={6}," +
"roundtime={7}," +
"player={8}," +
"clearance1={9}," +
"data1={10}," +
"clearance2={11}," +
"data2={12}," +
"clearance3={13}," +
"data3={14}," +
"item1={15}," +
"num1={16}," +
"item2={17}," +
"num2={18}," +
"item3={19}," +
"num3={20}," +
"exp={21}," +
"music={22}," +
"mapweapons={23}]"
                 ,id ,chaptername ,name ,des ,aiweapons ,mapid ,modes ,roundtime ,player ,clearance1 ,data1 ,clearance2 ,data2 ,clearance3 ,data3 ,item1 ,num1 ,item2 ,num2 ,item3 ,num3 ,exp ,music ,mapweapons );
    }
}
