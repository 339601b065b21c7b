/*
 * Holds one level-to-experience row. Parse reads level and exp as integers when their elements
 * exist, and ToString prints both. A missing exp leaves 0.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class BiolevelScript : ScriptableBase
{
//物种升级表
public int level;	//进化等级  1
public int exp;	//进化经验  0

    public BiolevelScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("level") !=null){
this.level = int.Parse(node.SelectSingleNode("level").InnerText);}
if (node.SelectSingleNode("exp") !=null){
this.exp = int.Parse(node.SelectSingleNode("exp").InnerText);}
}
    public override string ToString()
    {
        return string.Format("BiolevelScript:[," +
"level={0}," +
"exp={1}]"
                 ,level ,exp );
    }
}
