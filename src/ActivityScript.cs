/*
 * Holds one activity schedule row read from XML. Parse fills numeric fields through int.Parse and
 * text fields from InnerText, skipping absent elements, and ToString joins all eighteen fields
 * into one line. The start moment is stored as six separate integers rather than one date value.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class ActivityScript : ScriptableBase
{
//活动表
public int serial;	//活动标号  111
public int activityid;	//活动编号  1
public int groupid;	//组编号  1
public string icon;	//活动列表图标  图标
public string title;	//活动标题  活动标题
public int periodic;	//循环周期  0
public int parameter;	//参数  0
/// <summary>
/// Year through seconds are read independently and are never combined or validated here. A month of
/// 13, or a day of 31 in a 30-day month, is stored without error, but building a DateTime from such
/// values would throw ArgumentOutOfRangeException.
/// </summary>
public int year;	//开始年  2016
public int month;	//开始月  5
public int day;	//开始日  10
public int hour;	//开始时  15
public int minute;	//开始分  10
public int seconds;	//开始秒  0
/// <summary>
/// Parse applies no unit to this value and stores the number as written, so 3600 stays 3600.
/// </summary>
public int duration;	//持续时间  3600
public string titleicon;	//活动标题图片  title
public int button;	//按钮类型  2
public string title1;	//活动详情标题  标题1
public string des;	//活动说明内容  内容

    public ActivityScript()
    {
    }

/// <summary>
/// A missing &lt;year&gt; leaves year at 0 on a fresh instance, and 0 is outside the 1 to 9999
/// range that DateTime accepts. Rows with absent date parts need checking before a date is built
/// from them.
/// </summary>
public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("serial") !=null){
this.serial = int.Parse(node.SelectSingleNode("serial").InnerText);}
if (node.SelectSingleNode("activityid") !=null){
this.activityid = int.Parse(node.SelectSingleNode("activityid").InnerText);}
if (node.SelectSingleNode("groupid") !=null){
this.groupid = int.Parse(node.SelectSingleNode("groupid").InnerText);}
if (node.SelectSingleNode("icon") !=null){
this.icon = node.SelectSingleNode("icon").InnerText;}
if (node.SelectSingleNode("title") !=null){
this.title = node.SelectSingleNode("title").InnerText;}
if (node.SelectSingleNode("periodic") !=null){
this.periodic = int.Parse(node.SelectSingleNode("periodic").InnerText);}
if (node.SelectSingleNode("parameter") !=null){
this.parameter = int.Parse(node.SelectSingleNode("parameter").InnerText);}
if (node.SelectSingleNode("year") !=null){
this.year = int.Parse(node.SelectSingleNode("year").InnerText);}
if (node.SelectSingleNode("month") !=null){
this.month = int.Parse(node.SelectSingleNode("month").InnerText);}
if (node.SelectSingleNode("day") !=null){
this.day = int.Parse(node.SelectSingleNode("day").InnerText);}
if (node.SelectSingleNode("hour") !=null){
this.hour = int.Parse(node.SelectSingleNode("hour").InnerText);}
if (node.SelectSingleNode("minute") !=null){
this.minute = int.Parse(node.SelectSingleNode("minute").InnerText);}
if (node.SelectSingleNode("seconds") !=null){
this.seconds = int.Parse(node.SelectSingleNode("seconds").InnerText);}
if (node.SelectSingleNode("duration") !=null){
this.duration = int.Parse(node.SelectSingleNode("duration").InnerText);}
if (node.SelectSingleNode("titleicon") !=null){
this.titleicon = node.SelectSingleNode("titleicon").InnerText;}
if (node.SelectSingleNode("button") !=null){
this.button = int.Parse(node.SelectSingleNode("button").InnerText);}
if (node.SelectSingleNode("title1") !=null){
this.title1 = node.SelectSingleNode("title1").InnerText;}
if (node.SelectSingleNode("des") !=null){
this.des = node.SelectSingleNode("des").InnerText;}
}
    public override string ToString()
    {
        return string.Format("ActivityScript:[," +
"serial={0}," +
"activityid={1}," +
"groupid={2}," +
"icon={3}," +
"title={4}," +
"periodic={5}," +
"parameter={6}," +
"year={7}," +
"month={8}," +
"day={9}," +
"hour={10}," +
"minute={11}," +
"seconds={12}," +
"duration={13}," +
"titleicon={14}," +
"button={15}," +
"title1={16}," +
"des={17}]"
                 ,serial ,activityid ,groupid ,icon ,title ,periodic ,parameter ,year ,month ,day ,hour ,minute ,seconds ,duration ,titleicon ,button ,title1 ,des );
    }
}
