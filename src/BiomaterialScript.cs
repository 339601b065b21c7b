/*
 * Holds one material row with an item id, a money cost and an experience gain, all read by
 * int.Parse from optional child elements. ToString prints the three values.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class BiomaterialScript : ScriptableBase
{
//源质表
public int id;	//物品编号  502
/// <summary>
/// Stored as given, since Parse does not reject negative numbers such as -250.
/// </summary>
public int money;	//花费金额  250
public int exp;	//获得经验  1

    public BiomaterialScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = int.Parse(node.SelectSingleNode("id").InnerText);}
if (node.SelectSingleNode("money") !=null){
this.money = int.Parse(node.SelectSingleNode("money").InnerText);}
if (node.SelectSingleNode("exp") !=null){
this.exp = int.Parse(node.SelectSingleNode("exp").InnerText);}
}
    public override string ToString()
    {
        return string.Format("BiomaterialScript:[," +
"id={0}," +
"money={1}," +
"exp={2}]"
                 ,id ,money ,exp );
    }
}
