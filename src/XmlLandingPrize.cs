/*
 * Holds one XmlLandingPrize row of id, name and ItemId, filled from an XML element or from an
 * XmlLandingPrizeScript. CopyTo and CopyFrom use three slots in that order.
 */
using System.Xml;
using UnityEngine;

// This is an item class from xml
public class XmlLandingPrize : XmlObject
{
    /// <summary>
    /// id and name read _id and _name, which Parse and CopyFrom set.
    /// </summary>
    public override int id
    {
        get { return _id; }
    }
    public override string name { get { return _name; } }

    private int _ItemId;
    public int ItemId { get { return _ItemId; } }

    // Constructor
    public XmlLandingPrize()
    {
    }

    /// <summary>
    /// Missing elements keep their earlier values. id and ItemId go through int.Parse, and name is
    /// taken as plain text.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("name") != null)
        {
            _name = node.SelectSingleNode("name").InnerText;
        }
        if (node.SelectSingleNode("ItemId") != null)
        {
            _ItemId = int.Parse(node.SelectSingleNode("ItemId").InnerText);
        }
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        // Any type other than XmlLandingPrizeScript makes temp null, and the following read
        // throws.
        XmlLandingPrizeScript temp = node as XmlLandingPrizeScript;
        _id = temp.id;
        _name = temp.name;
        _ItemId = temp.ItemId;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("XmlLandingPrize:[,id={0},name={1},ItemId={2}]", id, name, ItemId);
    }

    public override void Clear()
    {

    }


    public override object Copy()
    {
        return base.MemberwiseClone();
    }

    /// <summary>
    /// Slot 0 is an int, slot 1 a string and slot 2 an int; a null obj leaves the object unchanged.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
        {
            return;
        }
        _id = (int)obj[0];
        _name = (string)obj[1];
        _ItemId = (int)obj[2];
    }

    public object[] CopyTo()
    {
        object[] obj = new object[3];
        obj[0] = _id;
        obj[1] = _name;
        obj[2] = _ItemId;
        return obj;
    }
}
