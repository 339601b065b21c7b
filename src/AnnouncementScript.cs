/*
 * Holds one announcement row. Parse copies the optional elements into fields, turning des into an
 * int array through the inherited ParseToIntArr, and ToString prints all eight fields.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class AnnouncementScript : ScriptableBase
{
//公告表
public int groupid;	//活动组编号  1
public string activityname;	//标题  active0
public string picturename;	//图片  activity0
/// <summary>
/// picurl, buttonshow and buttonurl are read as integers. A table cell holding link text rather
/// than a number makes int.Parse throw FormatException.
/// </summary>
public int picurl;	//图片跳转  0
public int buttonshow;	//按钮开关  0
public string button;	//按钮显示  button
public int buttonurl;	//按钮跳转  0
/// <summary>
/// des holds text in the other tables but is an int array here, and it stays null when its element
/// is missing.
/// </summary>
public int[] des;	//前端编辑  1|2|3|4

    public AnnouncementScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("groupid") !=null){
this.groupid = int.Parse(node.SelectSingleNode("groupid").InnerText);}
if (node.SelectSingleNode("activityname") !=null){
this.activityname = node.SelectSingleNode("activityname").InnerText;}
if (node.SelectSingleNode("picturename") !=null){
this.picturename = node.SelectSingleNode("picturename").InnerText;}
if (node.SelectSingleNode("picurl") !=null){
this.picurl = int.Parse(node.SelectSingleNode("picurl").InnerText);}
if (node.SelectSingleNode("buttonshow") !=null){
this.buttonshow = int.Parse(node.SelectSingleNode("buttonshow").InnerText);}
if (node.SelectSingleNode("button") !=null){
this.button = node.SelectSingleNode("button").InnerText;}
if (node.SelectSingleNode("buttonurl") !=null){
this.buttonurl = int.Parse(node.SelectSingleNode("buttonurl").InnerText);}
if (node.SelectSingleNode("des") !=null){
this.des = ParseToIntArr(node.SelectSingleNode("des").InnerText);}
}
    public override string ToString()
    {
        return string.Format("AnnouncementScript:[," +
"groupid={0}," +
"activityname={1}," +
"picturename={2}," +
"picurl={3}," +
"buttonshow={4}," +
"button={5}," +
"buttonurl={6}," +
"des={7}]"
                 ,groupid ,activityname ,picturename ,picurl ,buttonshow ,button ,buttonurl ,des );
    }
}
