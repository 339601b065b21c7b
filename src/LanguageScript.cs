/*
 * Serializable asset row for one language entry with an id, a key and an info text, filled from an
 * XML node or copied from another LanguageScript.
 */
using UnityEngine;
using System.Xml;
using System;

//-通用-*多语言表
[Serializable]
public class LanguageScript : ScriptableBase
{
///<summary>
///编号
///</summary>
public int id;
///<summary>
///关键字
///</summary>
public string key;
///<summary>
///说明
///</summary>
public string info;

    public override void Parse(XmlNode node)
    {
        // A missing element leaves its field as it was; a non-numeric id makes int.Parse throw.
        if (node.SelectSingleNode("id") != null)
        {
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("key") != null)
        {
            key = node.SelectSingleNode("key").InnerText;
        }
        if (node.SelectSingleNode("info") != null)
        {
            info = node.SelectSingleNode("info").InnerText;
        }
    }

        public override void Parse(ScriptableBase node)
        {
            // Throws InvalidCastException unless the argument is a LanguageScript.
            var data = ( LanguageScript )node;

            id = data.id;

            key = data.key;

            info = data.info;

            base.Parse(node);
        }

        public override string ToString()
        {
            return string.Format("LanguageScript:[,id={0},key={1},info={2}]",this.id,this.key,this.info );
        }
}
