/*
 * Holds one XmlModes row of id, three texts and the integers weapons and modetype, filled from an
 * XML element or from an XmlModesScript. CopyTo and CopyFrom move these six values through an
 * object array in one slot order.
 */
using System.Xml;
using UnityEngine;

// This is an item class from xml
public class XmlModes : XmlObject
{

    private string _modeStr;
    public string modeStr { get { return _modeStr; } }

    private string _modeSpriteName;
    public string modeSpriteName { get { return _modeSpriteName; } }

    private int _weapons;
    public int weapons { get { return _weapons; } }

    private int _modetype;
    public int modetype { get { return _modetype; } }

    private string _modeMsg;
    public string modeMsg { get { return _modeMsg; } }

    // Constructor
    public XmlModes()
    {
    }

    /// <summary>
    /// Returns _id as set by either Parse overload or by CopyFrom.
    /// </summary>
    public override int id
    {
        get
        {
            return _id;
        }
    }

    /// <summary>
    /// Absent elements leave their fields unchanged. id, weapons and modetype go through int.Parse
    /// and throw FormatException on non-numeric text, while the three texts are copied verbatim.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("modeStr") != null)
        {
            _modeStr = node.SelectSingleNode("modeStr").InnerText;
        }
        if (node.SelectSingleNode("modeSpriteName") != null)
        {
            _modeSpriteName = node.SelectSingleNode("modeSpriteName").InnerText;
        }
        if (node.SelectSingleNode("weapons") != null)
        {
            _weapons = int.Parse(node.SelectSingleNode("weapons").InnerText);
        }
        if (node.SelectSingleNode("modetype") != null)
        {
            _modetype = int.Parse(node.SelectSingleNode("modetype").InnerText);
        }
        if (node.SelectSingleNode("modeMsg") != null)
        {
            _modeMsg = node.SelectSingleNode("modeMsg").InnerText;
        }
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        // A node that is not an XmlModesScript makes temp null, so the first read throws.
        XmlModesScript temp = node as XmlModesScript;
        _id = temp.id;
        _modeStr = temp.modeStr;
        _modeSpriteName = temp.modeSpriteName;
        _weapons = temp.weapons;
        _modetype = temp.modetype;
        _modeMsg = temp.modeMsg;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("XmlModes:[,id={0},modeStr={1},modeSpriteName={2},weapons={3},modetype={4},modeMsg={5}]", id, modeStr, modeSpriteName, weapons, modetype, modeMsg);
    }

    public override void Clear()
    {

    }


    /// <summary>
    /// Shallow copy; only ints and immutable strings are shared.
    /// </summary>
    public override object Copy()
    {
        return base.MemberwiseClone();
    }

    /// <summary>
    /// Slot 0 is an int, slots 1 and 2 strings, slots 3 and 4 ints and slot 5 a string, matching
    /// CopyTo; a null obj is ignored.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
        {
            return;
        }
        _id = (int)obj[0];
        _modeStr = (string)obj[1];
        _modeSpriteName = (string)obj[2];
        _weapons = (int)obj[3];
        _modetype = (int)obj[4];
        _modeMsg = (string)obj[5];
    }

    /// <summary>
    /// Packs the six fields in the same order CopyFrom reads them.
    /// </summary>
    public object[] CopyTo()
    {
        object[] obj = new object[6];
        obj[0] = _id;
        obj[1] = _modeStr;
        obj[2] = _modeSpriteName;
        obj[3] = _weapons;
        obj[4] = _modetype;
        obj[5] = _modeMsg;
        return obj;
    }

}
