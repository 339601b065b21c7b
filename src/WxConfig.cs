/*
 * Holds one WxConfig row: an id plus seven values, mostly text, filled from an XML element or from
 * a WxconfigScript asset. Only id and miniprogramType are numbers, and registerTime stays as raw
 * text. CopyTo and CopyFrom carry all eight values through an object array in one slot order.
 */
using System.Xml;
using UnityEngine;

// This is an item class from xml
public class WxConfig : XmlObject
{
    private string _userName;
    public string userName { get { return _userName; } }

    private string _path;
    public string path { get { return _path; } }

    private string _playerID;
    public string playerID { get { return _playerID; } }

    private string _playerName;
    public string playerName { get { return _playerName; } }

    private int _miniprogramType;
    public int miniprogramType { get { return _miniprogramType; } }

    private string _registerTime;
    public string registerTime { get { return _registerTime; } }

    private string _des;
    public string des { get { return _des; } }


    // Constructor
    public WxConfig()
    {
    }

    /// <summary>
    /// Returns _id as set by Parse or CopyFrom.
    /// </summary>
    public override int id
    {
        get
        {
            return _id;
        }
    }

    /// <summary>
    /// Text elements are taken verbatim through InnerText. Only id and miniprogramType go through
    /// int.Parse, which throws FormatException on non-numeric text. A missing element leaves its
    /// field untouched.
    /// </summary>
    public override void Parse(XmlNode node)
    {

        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("userName") != null)
        {
            _userName = node.SelectSingleNode("userName").InnerText;
        }
        if (node.SelectSingleNode("path") != null)
        {
            _path = node.SelectSingleNode("path").InnerText;
        }
        if (node.SelectSingleNode("playerID") != null)
        {
            _playerID = node.SelectSingleNode("playerID").InnerText;
        }
        if (node.SelectSingleNode("playerName") != null)
        {
            _playerName = node.SelectSingleNode("playerName").InnerText;
        }
        if (node.SelectSingleNode("miniprogramType") != null)
        {
            _miniprogramType = int.Parse(node.SelectSingleNode("miniprogramType").InnerText);
        }
        if (node.SelectSingleNode("registerTime") != null)
        {
            _registerTime = node.SelectSingleNode("registerTime").InnerText;
        }
        if (node.SelectSingleNode("des") != null)
        {
            _des = node.SelectSingleNode("des").InnerText;
        }
        base.Parse(node);
    }

    /// <summary>
    /// node must be a WxconfigScript; otherwise the as-cast yields null and the next read throws.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        WxconfigScript temp = node as WxconfigScript;
        _id = temp.id;
        _userName = temp.userName;
        _path = temp.path;
        _playerID = temp.playerID;
        _playerName = temp.playerName;
        _miniprogramType = temp.miniprogramType;
        _registerTime = temp.registerTime;
        _des = temp.des;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Wxconfig:[,id={0},userName={1},playerID={2},playerName={3},miniprogramType={4},registerTime={5},des={6}]", id, userName, playerID, playerName, miniprogramType, registerTime, des);
    }

    public override void Clear()
    {

    }


    /// <summary>
    /// Shallow copy, but every field is a string or an int, so the clone shares only immutable
    /// values.
    /// </summary>
    public override object Copy()
    {
        return base.MemberwiseClone();
    }

    /// <summary>
    /// Expects eight slots in CopyTo order: an int, four strings, an int, then two strings. A null
    /// obj is ignored, and a slot boxed as the wrong type throws InvalidCastException.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
        {
            return;
        }
        _id = (int)obj[0];
        _userName = (string)obj[1];
        _path = (string)obj[2];
        _playerID = (string)obj[3];
        _playerName = (string)obj[4];
        _miniprogramType = (int)obj[5];
        _registerTime = (string)obj[6];
        _des = (string)obj[7];
    }

    /// <summary>
    /// Packs id, the strings and miniprogramType into eight slots in the order CopyFrom reads them.
    /// </summary>
    public object[] CopyTo()
    {
        object[] obj = new object[8];
        obj[0] = _id;
        obj[1] = _userName;
        obj[2] = _path;
        obj[3] = _playerID;
        obj[4] = _playerName;
        obj[5] = _miniprogramType;
        obj[6] = _registerTime;
        obj[7] = _des;
        return obj;
    }
}
