/*
 * Loads one record of id, sort, name, des, icon and itemid from XML child elements or from a
 * PayScript asset, and exposes them read-only. CopyTo and CopyFrom convert these to and from a
 * six-slot object array in that same order. id, sort and icon are integers. name, des and itemid
 * are strings, and name is stored in the inherited _name field. ePayType gives a named id value
 * that can be compared with id.
 */
using UnityEngine;
using System.Xml;

public class Pay : XmlObject
{
    /// <summary>
    /// Pay table ids of the goods bought by type (MonthCardItem prices the month card from entry 1001).
    /// </summary>
    public enum ePayType
    {
        /// <summary>
        /// Casting this member to int gives 1001, the value to compare with a record's id.
        /// </summary>
        Month_card = 1001,
    }

    private int _sort;
    private string _des;
    private int _icon;
    private string _itemid;

    public Pay()
    {
    }

    public override int id
    {
        get { return _id; }
    }
    public int sort
    {
        get { return _sort; }
    }
    public override string name
    {
        get { return _name; }
    }
    public string des
    {
        get { return _des; }
    }
    public int icon
    {
        get { return _icon; }
    }
    public string itemid
    {
        get { return _itemid; }
    }

    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse((node.SelectSingleNode("id").InnerText));
        }
        if (node.SelectSingleNode("sort") != null)
        {
            // sort and icon are parsed as integers and throw on text that is not an integer.
            // itemid below is kept as a raw string even when it contains digits.
            _sort = int.Parse((node.SelectSingleNode("sort").InnerText));
        }
        if (node.SelectSingleNode("name") != null)
        {
            _name = (node.SelectSingleNode("name").InnerText);
        }
        if (node.SelectSingleNode("des") != null)
        {
            _des = (node.SelectSingleNode("des").InnerText);
        }
        if (node.SelectSingleNode("icon") != null)
        {
            _icon = int.Parse((node.SelectSingleNode("icon").InnerText));
        }
        if (node.SelectSingleNode("itemid") != null)
        {
            _itemid = (node.SelectSingleNode("itemid").InnerText);
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        // A ScriptableBase that is not a PayScript makes this cast throw InvalidCastException.
        PayScript info = (PayScript)node;
        _id = info.id;
        _sort = info.sort;
        _name = info.name;
        _des = info.des;
        _icon = info.icon;
        _itemid = info.itemid;
        base.Parse(node);
    }

    public override string ToString()
    {
        // Six placeholders {0} to {5} match the six arguments in order. Adding a field means
        // adding both a placeholder and an argument.
        return string.Format("Pay:[,id={0},sort={1},name={2},des={3},icon={4},itemid={5}]", id, sort, name, des, icon, itemid);
    }

    public override void Clear()
    {

    }
    public override object Copy()
    {
        return MemberwiseClone();
    }

    public void CopyFrom(object[] obj)
    {
        if (obj == null) return;

        // Index order: 0 id, 1 sort, 2 name, 3 des, 4 icon, 5 itemid. Slots 0, 1 and 4 must hold
        // boxed ints or the unboxing cast throws. A shorter array throws IndexOutOfRangeException
        // partway through.
        _id = (int)obj[0];
        _sort = (int)obj[1];
        _name = (string)obj[2];
        _des = (string)obj[3];
        _icon = (int)obj[4];
        _itemid = (string)obj[5];
    }
    public object[] CopyTo()
    {
        // The size 6 matches the highest index 5 that CopyFrom reads.
        object[] obj = new object[6];

        obj[0] = _id;
        obj[1] = _sort;
        obj[2] = _name;
        obj[3] = _des;
        obj[4] = _icon;
        obj[5] = _itemid;
        return obj;
    }
}
