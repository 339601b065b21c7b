/*
 * Maps an animation clip name, kept as a string id, to an integer type. Parse reads both from
 * optional child elements, and ToString prints them on one line.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class AnimatorTypeScript : ScriptableBase
{
//AnimatorType
public string id;	//动画切片  ak103_uac_attack_01
public int type;	//动画类型  0

    public AnimatorTypeScript()
    {
    }

public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = node.SelectSingleNode("id").InnerText;}
if (node.SelectSingleNode("type") !=null){
this.type = int.Parse(node.SelectSingleNode("type").InnerText);}
}
    public override string ToString()
    {
        return string.Format("AnimatorTypeScript:[," +
"id={0}," +
"type={1}]"
                 ,id ,type );
    }
}
