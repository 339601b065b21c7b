/*
 * Loads one record of id, url, ipv4 and ipv6 either from an XML node's child elements or from a
 * NetworkScript asset, and exposes the values through read-only properties. CopyTo and CopyFrom
 * turn the same four values into a four-slot object array and back, and both must use the same
 * index order. Both Parse overloads set the fields first and call base.Parse last.
 */
using UnityEngine;
using System.Xml;

public class Network : XmlObject
{
    private string _url;
    private string _ipv4;
    private string _ipv6;
    
    public Network()
    {
    }

    public override int id
    {
        get { return _id; }
    }
    public string url
    {
        get { return _url; }
    }
    public string ipv4
    {
        get { return _ipv4; }
    }
    public string ipv6
    {
        get { return _ipv6; }
    }

    public override void Parse(XmlNode node)
    {
        // Each element is optional. A missing one leaves its field unchanged, so a new object
        // keeps 0 or null. A present id whose text is empty or not an integer makes int.Parse
        // throw.
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse((node.SelectSingleNode("id").InnerText));
        }
        if (node.SelectSingleNode("url") != null)
        {
            _url = (node.SelectSingleNode("url").InnerText);
        }
        if (node.SelectSingleNode("ipv4") != null)
        {
            _ipv4 = (node.SelectSingleNode("ipv4").InnerText);
        }
        if (node.SelectSingleNode("ipv6") != null)
        {
            _ipv6 = (node.SelectSingleNode("ipv6").InnerText);
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException when node is a different ScriptableBase subtype.
        NetworkScript info = (NetworkScript)node;
        _id = info.id;
        _url = info.url;
        _ipv4 = info.ipv4;
        _ipv6 = info.ipv6;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Network:[,id={0},url={1},ipv4={2},ipv6={3}]", id, url, ipv4, ipv6);
    }

    public override void Clear()
    {

    }
    public override object Copy()
    {
        // MemberwiseClone is a shallow copy. Every field declared here is an int or an immutable
        // string, so the clone shares nothing mutable through them.
        return MemberwiseClone();
    }

    public void CopyFrom(object[] obj)
    {
        if (obj == null) return;

        // The slots must follow CopyTo's order: 0 id as a boxed int, 1 url, 2 ipv4, 3 ipv6. An
        // array with fewer than four elements throws IndexOutOfRangeException after the earlier
        // fields are already overwritten.
        _id = (int)obj[0];
        _url = (string)obj[1];
        _ipv4 = (string)obj[2];
        _ipv6 = (string)obj[3];
    }
    public object[] CopyTo()
    {
        object[] obj = new object[4];

        obj[0] = _id;
        obj[1] = _url;
        obj[2] = _ipv4;
        obj[3] = _ipv6;
        return obj;
    }
}
