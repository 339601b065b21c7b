/*
 * Holds one entry of a box's contents. Parse reads eight integers and the des text from optional
 * child elements, and ToString prints all nine fields. Parse does not check bagid, index or uid
 * for uniqueness or order.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class BoxScript : ScriptableBase
{
public int bagid;	//箱子编号  1
public int index;	//箱子索引(从0开始)  0
public int itemid;	//道具编号  2001
/// <summary>
/// mincount and maxcount are read separately, as are minrate and maxrate. A row with mincount 5 and
/// maxcount 1 is therefore accepted unchanged.
/// </summary>
public int mincount;	//最小数量  1
public int maxcount;	//最大数量  1
public int minrate;	//最小血量  0
public int maxrate;	//最大血量  10000
/// <summary>
/// Unlike uuid in the achievement table, uid is parsed as an int here, so non-numeric text throws
/// FormatException.
/// </summary>
public int uid;	//唯一标识
public string des;	//描述  描述文本

    public BoxScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("bagid") !=null){
this.bagid = int.Parse(node.SelectSingleNode("bagid").InnerText);}
if (node.SelectSingleNode("index") !=null){
this.index = int.Parse(node.SelectSingleNode("index").InnerText);}
if (node.SelectSingleNode("itemid") !=null){
this.itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);}
if (node.SelectSingleNode("mincount") !=null){
this.mincount = int.Parse(node.SelectSingleNode("mincount").InnerText);}
if (node.SelectSingleNode("maxcount") !=null){
this.maxcount = int.Parse(node.SelectSingleNode("maxcount").InnerText);}
if (node.SelectSingleNode("minrate") !=null){
this.minrate = int.Parse(node.SelectSingleNode("minrate").InnerText);}
if (node.SelectSingleNode("maxrate") !=null){
this.maxrate = int.Parse(node.SelectSingleNode("maxrate").InnerText);}
if (node.SelectSingleNode("uid") !=null){
this.uid = int.Parse(node.SelectSingleNode("uid").InnerText);}
if (node.SelectSingleNode("des") !=null){
this.des = node.SelectSingleNode("des").InnerText;}
}
    public override string ToString()
    {
        return string.Format("BoxScript:[," +
"bagid={0}," +
"index={1}," +
"itemid={2}," +
"mincount={3}," +
"maxcount={4}," +
"minrate={5}," +
"maxrate={6}," +
"uid={7}," +
"des={8}]"
                 ,bagid ,index ,itemid ,mincount ,maxcount ,minrate ,maxrate ,uid ,des );
    }
}
