/*
 * Loads one record of id, name and an integer type from XML child elements or from an
 * NpcnameScript asset, and exposes them read-only. CopyTo and CopyFrom convert them to and from a
 * three-slot object array in the order id, name, type. The id and name are stored in the inherited
 * _id and _name fields.
 */
using UnityEngine;
using System.Xml;

public class Npcname : XmlObject
{
    private int _type;

    public Npcname()
    {
    }

    public override int id
    {
        get { return _id; }
    }
    public override string name
    {
        get { return _name; }
    }
    public int type
    {
        get { return _type; }
    }

    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse((node.SelectSingleNode("id").InnerText));
        }
        if (node.SelectSingleNode("name") != null)
        {
            _name = (node.SelectSingleNode("name").InnerText);
        }
        if (node.SelectSingleNode("type") != null)
        {
            // If the type element is present, it must hold integer text, or int.Parse throws
            // before base.Parse runs. If it is absent, _type keeps its previous value.
            _type = int.Parse((node.SelectSingleNode("type").InnerText));
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        // A ScriptableBase that is not an NpcnameScript makes this cast throw.
        NpcnameScript info = (NpcnameScript)node;
        _id = info.id;
        _name = info.name;
        _type = info.type;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Npcname:[,id={0},name={1},type={2}]", id, name, type);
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

        _id = (int)obj[0];
        _name = (string)obj[1];
        // The (int) unboxing needs a boxed int exactly. A boxed long or a string in slot 2 throws
        // InvalidCastException.
        _type = (int)obj[2];
    }
    public object[] CopyTo()
    {
        object[] obj = new object[3];

        obj[0] = _id;
        obj[1] = _name;
        obj[2] = _type;
        return obj;
    }
}
