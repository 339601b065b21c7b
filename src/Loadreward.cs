/*
 * Holds one starting-reward row (order, itemid, num), loaded from XML, from a LoadrewardScript
 * asset or from an object array, and read through getters. The three values round-trip through
 * CopyTo and CopyFrom using the slot order in LoadrewardCopy.
 */
using UnityEngine;
using System.Xml;
using System;

//-物品-*开局奖励
/// <summary>
/// Runtime starting-reward row; itemid holds an item id and num the amount granted.
/// </summary>
public class Loadreward: XmlObject
{
        public Loadreward(){ }
        public int order{get {return _order;}}

        public int itemid{get {return _itemid;}}

        public int num{get {return _num;}}

        public override void Parse(XmlNode node)
        {
            // An absent element leaves its field untouched, so a row without num keeps 0 on a new
            // instance. Text such as "abc" makes int.Parse throw FormatException.
            if (node.SelectSingleNode("order") != null)
            {
                _order = int.Parse(node.SelectSingleNode("order").InnerText);
            }
            if (node.SelectSingleNode("itemid") != null)
            {
                _itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
            }
            if (node.SelectSingleNode("num") != null)
            {
                _num = int.Parse(node.SelectSingleNode("num").InnerText);
            }

            base.Parse(node);
        }

        public override void Parse(ScriptableBase node)
        {
            // Requires a LoadrewardScript; any other asset type throws InvalidCastException.
            var data = ( LoadrewardScript )node;

            _order = data.order;

            _itemid = data.itemid;

            _num = data.num;

            base.Parse(node);
        }

        public override string ToString()
        {
            return string.Format("Loadreward:[,order={0},itemid={1},num={2}]",this.order,this.itemid,this.num );
        }

        private int _order;


        private int _itemid;


        private int _num;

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
        // Reads slots 0, 1 and 2 as ints. A boxed long or a string in any slot throws
        // InvalidCastException.
        if (obj == null) return;
        _order = (int)obj[(int)LoadrewardCopy.order];
        _itemid = (int)obj[(int)LoadrewardCopy.itemid];
        _num = (int)obj[(int)LoadrewardCopy.num];
    }

    /// <summary>
    /// 拷贝到object[]
    /// </summary>
    public object[] CopyTo()
    {
        // Three slots, matching LoadrewardCopy; for example, order 1, itemid 1001 and num 5 give
        // {1, 1001, 5}.
        object[] objs=new object[3];
        objs[(int)LoadrewardCopy.order]=_order;
        objs[(int)LoadrewardCopy.itemid]=_itemid;
        objs[(int)LoadrewardCopy.num]=_num;
        return objs;
    }
}
public enum LoadrewardCopy{
    order,
    itemid,
    num,
}
