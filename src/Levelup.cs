/*
 * Holds one level row (level, needexp, name, icon), filled from an XML node, from a LevelupScript
 * asset or from an object array, and exposed through getters. CopyTo and CopyFrom move the four
 * values through an array whose slot order is set by LevelupCopy.
 */
using UnityEngine;
using System.Xml;
using System;

//-用户-*等级经验表
/// <summary>
/// Runtime level row; only name is inherited from XmlObject, level and needexp live in this class.
/// </summary>
public class Levelup: XmlObject
{
        public Levelup(){ }
        public int level{get {return _level;}}

        public int needexp{get {return _needexp;}}

        public override string name{get {return _name;}}

        public string icon{get {return _icon;}}

        public override void Parse(XmlNode node)
        {
            // Absent elements keep their prior values, and malformed numbers throw before
            // base.Parse is reached.
            if (node.SelectSingleNode("level") != null)
            {
                _level = int.Parse(node.SelectSingleNode("level").InnerText);
            }
            if (node.SelectSingleNode("needexp") != null)
            {
                _needexp = int.Parse(node.SelectSingleNode("needexp").InnerText);
            }
            if (node.SelectSingleNode("name") != null)
            {
                _name = node.SelectSingleNode("name").InnerText;
            }
            if (node.SelectSingleNode("icon") != null)
            {
                _icon = node.SelectSingleNode("icon").InnerText;
            }

            base.Parse(node);
        }

        public override void Parse(ScriptableBase node)
        {
            // The cast fails with InvalidCastException for any asset that is not a LevelupScript.
            var data = ( LevelupScript )node;

            _level = data.level;

            _needexp = data.needexp;

            _name = data.name;

            _icon = data.icon;

            base.Parse(node);
        }

        public override string ToString()
        {
            return string.Format("Levelup:[,level={0},needexp={1},name={2},icon={3}]",this.level,this.needexp,this.name,this.icon );
        }

        private int _level;


        private int _needexp;


        private string _icon;

    /// <summary>
    /// 内存清理
    /// </summary>
    public override void Clear()
    {
    }
    /// <summary>
    /// 拷贝
    /// </summary>
    public override object Copy()
    {
        return this.MemberwiseClone();
    }

    /// <summary>
    /// 从object[]拷贝
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        // Null is ignored. The array needs at least four slots, with ints in slots 0 and 1 and
        // strings in slots 2 and 3, for example {5, 1200, name, icon}.
        if (obj == null) return;
        _level = (int)obj[(int)LevelupCopy.level];
        _needexp = (int)obj[(int)LevelupCopy.needexp];
        _name = (string)obj[(int)LevelupCopy.name];
        _icon = (string)obj[(int)LevelupCopy.icon];
    }

    /// <summary>
    /// 拷贝到object[]
    /// </summary>
    public object[] CopyTo()
    {
        // Four slots, one per LevelupCopy member.
        object[] objs=new object[4];
        objs[(int)LevelupCopy.level]=_level;
        objs[(int)LevelupCopy.needexp]=_needexp;
        objs[(int)LevelupCopy.name]=_name;
        objs[(int)LevelupCopy.icon]=_icon;
        return objs;
    }
}
/// <summary>
/// Indexes follow declaration order: level 0, needexp 1, name 2, icon 3.
/// </summary>
public enum LevelupCopy{
    level,
    needexp,
    name,
    icon,
}
