/*
 * Holds one Vipprivilege row of twenty values: id, level, exp, the string array vippic, two texts
 * and many integer settings. It is filled either from an XML element by Parse(XmlNode) or from a
 * VipprivilegeScript asset by Parse(ScriptableBase), and both overloads end by calling the base
 * Parse. CopyTo and CopyFrom move the same twenty values through an object array in one fixed slot
 * order, so the two must change together.
 */
using System.Xml;
using UnityEngine;

// This is an item class from xml
public class Vipprivilege : XmlObject
{
    /// <summary>
    /// Each private field pairs with a read-only property; within this class only the Parse
    /// overloads and CopyFrom write them.
    /// </summary>
    private int _level;
    public int level { get { return _level; } }

    private int _exp;
    public int exp { get { return _exp; } }

    private string[] _vippic;
    public string[] vippic { get { return _vippic; } }

    private string _des;
    public string des { get { return _des; } }

    private string _vipcolor;
    public string vipcolor { get { return _vipcolor; } }

    private int _vipexp;
    public int vipexp { get { return _vipexp; } }

    private int _vipgold;
    public int vipgold { get { return _vipgold; } }

    private int _vipshotdiamond;
    public int vipshotdiamond { get { return _vipshotdiamond; } }

    private int _vipsweep;
    public int vipsweep { get { return _vipsweep; } }

    private int _vipdraw;
    public int vipdraw { get { return _vipdraw; } }

    private int _unlockbag2;
    public int unlockbag2 { get { return _unlockbag2; } }

    private int _unlockbag3;
    public int unlockbag3 { get { return _unlockbag3; } }

    private int _vipgrenades;
    public int vipgrenades { get { return _vipgrenades; } }

    private int _vipdiscount;
    public int vipdiscount { get { return _vipdiscount; } }

    private int _vipgift;
    public int vipgift { get { return _vipgift; } }

    private int _purchasetimes;
    public int purchasetimes { get { return _purchasetimes; } }

    private int _data1;
    public int data1 { get { return _data1; } }

    private int _data2;
    public int data2 { get { return _data2; } }

    private int _data3;
    public int data3 { get { return _data3; } }


    // Constructor
    public Vipprivilege()
    {
    }

    /// <summary>
    /// Exposes _id, which both Parse overloads and CopyFrom set.
    /// </summary>
    public override int id
    {
        get
        {
            return _id;
        }
    }

    /// <summary>
    /// Each child element is optional: a missing one leaves its field as it was, so a fresh object
    /// keeps 0 or null. Integer elements go through int.Parse, which throws FormatException on text
    /// such as "12a" and OverflowException on values beyond the int range.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("level") != null)
        {
            _level = int.Parse(node.SelectSingleNode("level").InnerText);
        }
        if (node.SelectSingleNode("exp") != null)
        {
            _exp = int.Parse(node.SelectSingleNode("exp").InnerText);
        }
        if (node.SelectSingleNode("vippic") != null)
        {
            // ParseToStrArr turns the raw text into an array; the split rule is defined in that
            // helper.
            _vippic = this.ParseToStrArr(node.SelectSingleNode("vippic").InnerText);
        }
        if (node.SelectSingleNode("des") != null)
        {
            _des = node.SelectSingleNode("des").InnerText;
        }
        if (node.SelectSingleNode("vipcolor") != null)
        {
            _vipcolor = node.SelectSingleNode("vipcolor").InnerText;
        }
        if (node.SelectSingleNode("vipexp") != null)
        {
            _vipexp = int.Parse(node.SelectSingleNode("vipexp").InnerText);
        }
        if (node.SelectSingleNode("vipgold") != null)
        {
            _vipgold = int.Parse(node.SelectSingleNode("vipgold").InnerText);
        }
        if (node.SelectSingleNode("vipshotdiamond") != null)
        {
            _vipshotdiamond = int.Parse(node.SelectSingleNode("vipshotdiamond").InnerText);
        }
        if (node.SelectSingleNode("vipsweep") != null)
        {
            _vipsweep = int.Parse(node.SelectSingleNode("vipsweep").InnerText);
        }
        if (node.SelectSingleNode("vipdraw") != null)
        {
            _vipdraw = int.Parse(node.SelectSingleNode("vipdraw").InnerText);
        }
        if (node.SelectSingleNode("unlockbag2") != null)
        {
            _unlockbag2 = int.Parse(node.SelectSingleNode("unlockbag2").InnerText);
        }
        if (node.SelectSingleNode("unlockbag3") != null)
        {
            _unlockbag3 = int.Parse(node.SelectSingleNode("unlockbag3").InnerText);
        }
        if (node.SelectSingleNode("vipgrenades") != null)
        {
            _vipgrenades = int.Parse(node.SelectSingleNode("vipgrenades").InnerText);
        }
        if (node.SelectSingleNode("vipdiscount") != null)
        {
            _vipdiscount = int.Parse(node.SelectSingleNode("vipdiscount").InnerText);
        }
        if (node.SelectSingleNode("vipgift") != null)
        {
            _vipgift = int.Parse(node.SelectSingleNode("vipgift").InnerText);
        }
        if (node.SelectSingleNode("purchasetimes") != null)
        {
            _purchasetimes = int.Parse(node.SelectSingleNode("purchasetimes").InnerText);
        }
        if (node.SelectSingleNode("data1") != null)
        {
            _data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
        }
        if (node.SelectSingleNode("data2") != null)
        {
            _data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
        }
        if (node.SelectSingleNode("data3") != null)
        {
            _data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
        }
        // Runs last, after all own fields are read, and receives the same node.
        base.Parse(node);
    }

    /// <summary>
    /// The as-cast gives null for anything that is not a VipprivilegeScript, and the first field
    /// read then throws NullReferenceException, so callers must pass the matching script type.
    /// vippic is assigned by reference, so this object and the script share one array.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        VipprivilegeScript temp = node as VipprivilegeScript;
        _id = temp.id;
        _level = temp.level;
        _exp = temp.exp;
        _vippic = temp.vippic;
        _des = temp.des;
        _vipcolor = temp.vipcolor;
        _vipexp = temp.vipexp;
        _vipgold = temp.vipgold;
        _vipshotdiamond = temp.vipshotdiamond;
        _vipsweep = temp.vipsweep;
        _vipdraw = temp.vipdraw;
        _unlockbag2 = temp.unlockbag2;
        _unlockbag3 = temp.unlockbag3;
        _vipgrenades = temp.vipgrenades;
        _vipdiscount = temp.vipdiscount;
        _vipgift = temp.vipgift;
        _purchasetimes = temp.purchasetimes;
        _data1 = temp.data1;
        _data2 = temp.data2;
        _data3 = temp.data3;
        base.Parse(node);
    }

    /// <summary>
    /// vippic is a string[], so string.Format prints its type name rather than its elements.
    /// </summary>
    public override string ToString()
    {
        return string.Format("Vipprivilege:[,id={0},level={1},exp={2},vippic={3},des={4},vipcolor={5},vipexp={6},vipgold={7},vipshotdiamond={8},vipsweep={9},vipdraw={10},unlockbag2={11},unlockbag3={12},vipgrenades={13},vipdiscount={14},vipgift={15},purchasetimes={16},data1={17},data2={18},data3={19}]", id, level, exp, vippic, des, vipcolor, vipexp, vipgold, vipshotdiamond, vipsweep, vipdraw, unlockbag2, unlockbag3, vipgrenades, vipdiscount, vipgift, purchasetimes, data1, data2, data3);
    }

    public override void Clear()
    {

    }


    /// <summary>
    /// MemberwiseClone makes a shallow copy: value fields are duplicated, but the clone and the
    /// source share the same vippic array.
    /// </summary>
    public override object Copy()
    {
        return base.MemberwiseClone();
    }

    /// <summary>
    /// Reads slots 0 to 19 in the order CopyTo writes them. obj must hold at least twenty elements,
    /// each boxed as exactly the type it is cast to, or IndexOutOfRangeException or
    /// InvalidCastException follows. For example, a boxed long in slot 1 fails even if its value
    /// fits in an int. A null obj returns without changing anything.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
        {
            return;
        }
        _id = (int)obj[0];
        _level = (int)obj[1];
        _exp = (int)obj[2];
        _vippic = (string[])obj[3];
        _des = (string)obj[4];
        _vipcolor = (string)obj[5];
        _vipexp = (int)obj[6];
        _vipgold = (int)obj[7];
        _vipshotdiamond = (int)obj[8];
        _vipsweep = (int)obj[9];
        _vipdraw = (int)obj[10];
        _unlockbag2 = (int)obj[11];
        _unlockbag3 = (int)obj[12];
        _vipgrenades = (int)obj[13];
        _vipdiscount = (int)obj[14];
        _vipgift = (int)obj[15];
        _purchasetimes = (int)obj[16];
        _data1 = (int)obj[17];
        _data2 = (int)obj[18];
        _data3 = (int)obj[19];
    }

    /// <summary>
    /// Boxes the integers and stores references to the array and strings in twenty slots. Passing
    /// the result to CopyFrom on another instance reproduces every field, with vippic shared rather
    /// than duplicated.
    /// </summary>
    public object[] CopyTo()
    {
        object[] obj = new object[20];
        obj[0] = _id;
        obj[1] = _level;
        obj[2] = _exp;
        obj[3] = _vippic;
        obj[4] = _des;
        obj[5] = _vipcolor;
        obj[6] = _vipexp;
        obj[7] = _vipgold;
        obj[8] = _vipshotdiamond;
        obj[9] = _vipsweep;
        obj[10] = _vipdraw;
        obj[11] = _unlockbag2;
        obj[12] = _unlockbag3;
        obj[13] = _vipgrenades;
        obj[14] = _vipdiscount;
        obj[15] = _vipgift;
        obj[16] = _purchasetimes;
        obj[17] = _data1;
        obj[18] = _data2;
        obj[19] = _data3;
        return obj;
    }

}
