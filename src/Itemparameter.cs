/*
 * Holds one item row (id, name, type, num, quality, battle), filled from an XML node, from an
 * ItemparameterScript asset or from an object array, and read back through getters. CopyTo and
 * CopyFrom move the six values through an array whose slot order is fixed by the ItemparameterCopy
 * enum declared after the class.
 */
using UnityEngine;
using System.Xml;
using System;

//-物品-*物品
/// <summary>
/// Runtime record built either from XML or from the serialized ItemparameterScript asset; values
/// are exposed read-only through getters.
/// </summary>
public class Itemparameter: XmlObject
{
        public Itemparameter(){ }
        public override int id{get {return _id;}}

        public override string name{get {return _name;}}

        public int type{get {return _type;}}

        public int num{get {return _num;}}

        public int quality{get {return _quality;}}

        public int battle{get {return _battle;}}

        public override void Parse(XmlNode node)
        {
            // Each element is optional: a missing one leaves its field as it was, which is zero or
            // null on a fresh instance. Non-numeric text makes int.Parse throw, so one bad cell
            // stops the row before base.Parse runs.
            if (node.SelectSingleNode("id") != null)
            {
                _id = int.Parse(node.SelectSingleNode("id").InnerText);
            }
            if (node.SelectSingleNode("name") != null)
            {
                _name = node.SelectSingleNode("name").InnerText;
            }
            if (node.SelectSingleNode("type") != null)
            {
                _type = int.Parse(node.SelectSingleNode("type").InnerText);
            }
            if (node.SelectSingleNode("num") != null)
            {
                _num = int.Parse(node.SelectSingleNode("num").InnerText);
            }
            if (node.SelectSingleNode("quality") != null)
            {
                _quality = int.Parse(node.SelectSingleNode("quality").InnerText);
            }
            if (node.SelectSingleNode("battle") != null)
            {
                _battle = int.Parse(node.SelectSingleNode("battle").InnerText);
            }

            base.Parse(node);
        }

        public override void Parse(ScriptableBase node)
        {
            // The cast throws InvalidCastException if any other ScriptableBase subtype is passed
            // in.
            var data = ( ItemparameterScript )node;

            _id = data.id;

            _name = data.name;

            _type = data.type;

            _num = data.num;

            _quality = data.quality;

            _battle = data.battle;

            base.Parse(node);
        }

        public override string ToString()
        {
            return string.Format("Itemparameter:[,id={0},name={1},type={2},num={3},quality={4},battle={5}]",this.id,this.name,this.type,this.num,this.quality,this.battle );
        }

        private int _type;


        private int _num;


        private int _quality;


        private int _battle;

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
        // Shallow copy; the fields this class declares are plain ints, so the clone holds its own
        // values for them.
        return this.MemberwiseClone();
    }

    /// <summary>
    /// 从object[]拷贝
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        // A null array leaves every field unchanged. A shorter array, or a slot holding the wrong
        // boxed type, throws partway through, after earlier fields were already overwritten.
        if (obj == null) return;
        _id = (int)obj[(int)ItemparameterCopy.id];
        _name = (string)obj[(int)ItemparameterCopy.name];
        _type = (int)obj[(int)ItemparameterCopy.type];
        _num = (int)obj[(int)ItemparameterCopy.num];
        _quality = (int)obj[(int)ItemparameterCopy.quality];
        _battle = (int)obj[(int)ItemparameterCopy.battle];
    }

    /// <summary>
    /// 拷贝到object[]
    /// </summary>
    public object[] CopyTo()
    {
        // The size 6 matches the six ItemparameterCopy members, so the enum, this size and both
        // copy methods have to change together.
        object[] objs=new object[6];
        objs[(int)ItemparameterCopy.id]=_id;
        objs[(int)ItemparameterCopy.name]=_name;
        objs[(int)ItemparameterCopy.type]=_type;
        objs[(int)ItemparameterCopy.num]=_num;
        objs[(int)ItemparameterCopy.quality]=_quality;
        objs[(int)ItemparameterCopy.battle]=_battle;
        return objs;
    }
}
/// <summary>
/// Member order sets the array slot, so id is index 0 and battle is index 5.
/// </summary>
public enum ItemparameterCopy{
    id,
    name,
    type,
    num,
    quality,
    battle,
}
