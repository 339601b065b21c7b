/*
 * Holds one key/value battle parameter. Parse takes key as text and val through int.Parse, each
 * only if its element exists, and ToString prints both.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class BattleScript : ScriptableBase
{
//战斗参数表
public string key;	//战斗索引  ai_general_explosive
public int val;	//战斗参数值  1001

    public BattleScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("key") !=null){
this.key = node.SelectSingleNode("key").InnerText;}
if (node.SelectSingleNode("val") !=null){
this.val = int.Parse(node.SelectSingleNode("val").InnerText);}
}
    public override string ToString()
    {
        return string.Format("BattleScript:[," +
"key={0}," +
"val={1}]"
                 ,key ,val );
    }
}
