/*
 * Holds one XmlMap row of id, name, eight texts and two integers, filled from an XML element or
 * from an XmlMapScript. Most values stay raw strings, including maxpeople and modeTypes, so any
 * numeric or list meaning is left to callers; only id, open and revive are parsed as integers.
 * CopyTo and CopyFrom carry all twelve values through an object array in one fixed slot order.
 */
using System.Xml;
using UnityEngine;

// This is an item class from xml
public class XmlMap : XmlObject
{
    /// <summary>
    /// id and name expose _id and _name, which Parse and CopyFrom set.
    /// </summary>
    public override int id
    {
        get { return _id; }
    }
    public override string name { get { return _name; } }

    private string _ScenceName;
    public string ScenceName { get { return _ScenceName; } }

    private string _minimapName;
    public string minimapName { get { return _minimapName; } }

    private string _loadmap;
    public string loadmap { get { return _loadmap; } }

    private string _modeTypes;
    public string modeTypes { get { return _modeTypes; } }

    private string _msg;
    public string msg { get { return _msg; } }

    private string _mapsound;
    public string mapsound { get { return _mapsound; } }

    private string _maxpeople;
    public string maxpeople { get { return _maxpeople; } }

    private int _open;
    public int open { get { return _open; } }

    private string _maxmapname;
    public string maxmapname { get { return _maxmapname; } }

    private int _revive;
    public int revive { get { return _revive; } }


    // Constructor
    public XmlMap()
    {
    }

    /// <summary>
    /// Each element is optional and keeps its previous value when absent. int.Parse applies only to
    /// id, open and revive, and it throws FormatException on non-numeric text. maxpeople is stored
    /// as written, so a value such as "8" stays a string.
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
        if (node.SelectSingleNode("ScenceName") != null)
        {
            _ScenceName = node.SelectSingleNode("ScenceName").InnerText;
        }
        if (node.SelectSingleNode("minimapName") != null)
        {
            _minimapName = node.SelectSingleNode("minimapName").InnerText;
        }
        if (node.SelectSingleNode("loadmap") != null)
        {
            _loadmap = node.SelectSingleNode("loadmap").InnerText;
        }
        if (node.SelectSingleNode("modeTypes") != null)
        {
            _modeTypes = node.SelectSingleNode("modeTypes").InnerText;
        }
        if (node.SelectSingleNode("msg") != null)
        {
            _msg = node.SelectSingleNode("msg").InnerText;
        }
        if (node.SelectSingleNode("mapsound") != null)
        {
            _mapsound = node.SelectSingleNode("mapsound").InnerText;
        }
        if (node.SelectSingleNode("maxpeople") != null)
        {
            _maxpeople = node.SelectSingleNode("maxpeople").InnerText;
        }
        if (node.SelectSingleNode("open") != null)
        {
            _open = int.Parse(node.SelectSingleNode("open").InnerText);
        }
        if (node.SelectSingleNode("maxmapname") != null)
        {
            _maxmapname = node.SelectSingleNode("maxmapname").InnerText;
        }
        if (node.SelectSingleNode("revive") != null)
        {
            _revive = int.Parse(node.SelectSingleNode("revive").InnerText);
        }
        // Base parsing runs after all own fields are set, on the same node.
        base.Parse(node);
    }

    /// <summary>
    /// Requires an XmlMapScript; any other type yields null from the as-cast, and the next read
    /// throws NullReferenceException.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        XmlMapScript temp = node as XmlMapScript;
        _id = temp.id;
        _name = temp.name;
        _ScenceName = temp.ScenceName;
        _minimapName = temp.minimapName;
        _loadmap = temp.loadmap;
        _modeTypes = temp.modeTypes;
        _msg = temp.msg;
        _mapsound = temp.mapsound;
        _maxpeople = temp.maxpeople;
        _open = temp.open;
        _maxmapname = temp.maxmapname;
        _revive = temp.revive;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("XmlMap:[,id={0},name={1},ScenceName={2},minimapName={3},loadmap={4},modeTypes={5},msg={6},mapsound={7},maxpeople={8},open={9},maxmapname={10},revive={11}]", id, name, ScenceName, minimapName, loadmap, modeTypes, msg, mapsound, maxpeople, open, maxmapname, revive);
    }

    public override void Clear()
    {

    }

    /// <summary>
    /// Shallow copy, but every field is an int or an immutable string, so nothing mutable is
    /// shared.
    /// </summary>
    public override object Copy()
    {
        return base.MemberwiseClone();
    }

    /// <summary>
    /// Slots 0, 9 and 11 must be boxed ints and the rest strings, matching CopyTo. Fewer than
    /// twelve elements throws IndexOutOfRangeException, and a null obj returns without change.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
        {
            return;
        }
        _id = (int)obj[0];
        _name = (string)obj[1];
        _ScenceName = (string)obj[2];
        _minimapName = (string)obj[3];
        _loadmap = (string)obj[4];
        _modeTypes = (string)obj[5];
        _msg = (string)obj[6];
        _mapsound = (string)obj[7];
        _maxpeople = (string)obj[8];
        _open = (int)obj[9];
        _maxmapname = (string)obj[10];
        _revive = (int)obj[11];
    }

    /// <summary>
    /// Writes the twelve fields in declaration order, id first, so the array can be fed back to
    /// CopyFrom.
    /// </summary>
    public object[] CopyTo()
    {
        object[] obj = new object[12];
        obj[0] = _id;
        obj[1] = _name;
        obj[2] = _ScenceName;
        obj[3] = _minimapName;
        obj[4] = _loadmap;
        obj[5] = _modeTypes;
        obj[6] = _msg;
        obj[7] = _mapsound;
        obj[8] = _maxpeople;
        obj[9] = _open;
        obj[10] = _maxmapname;
        obj[11] = _revive;
        return obj;
    }
}
