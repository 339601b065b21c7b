/*
 * Loads one record of an id, a float array num and a description string from XML child elements or
 * from a ParameterScript asset. CopyTo and CopyFrom convert these to and from a three-slot object
 * array in the order id, num, des.
 */
using UnityEngine;
using System.Xml;

public class Parameter : XmlObject
{
    private float[] _num;
    private string _des;

    public Parameter()
    {
    }

    public override int id
    {
        get { return _id; }
    }
    public float[] num
    {
        get { return _num; }
    }
    public string des
    {
        get { return _des; }
    }

    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse((node.SelectSingleNode("id").InnerText));
        }
        if (node.SelectSingleNode("num") != null)
        {
            // The num text is passed whole to ParseToFloatArr, and the array it returns is stored
            // as it is.
            _num = ParseToFloatArr(node.SelectSingleNode("num").InnerText);
        }
        if (node.SelectSingleNode("des") != null)
        {
            _des = (node.SelectSingleNode("des").InnerText);
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        ParameterScript info = (ParameterScript)node;
        _id = info.id;
        // The asset's array is stored by reference, not copied. Changing an element through either
        // object shows in both.
        _num = info.num;
        _des = info.des;
        base.Parse(node);
    }

    public override string ToString()
    {
        // An array formats as its type name (System.Single[]), so the values in num do not appear
        // in this text.
        return string.Format("Parameter:[,id={0},num={1},des={2}]", id, num, des);
    }

    public override void Clear()
    {

    }
    public override object Copy()
    {
        // The copy is shallow, so the clone and the original share the same _num array.
        return MemberwiseClone();
    }

    public void CopyFrom(object[] obj)
    {
        if (obj == null) return;

        _id = (int)obj[0];
        // The array is stored by reference. Slot 1 must hold a float[] or null, or the cast
        // throws.
        _num = (float[])obj[1];
        _des = (string)obj[2];
    }
    public object[] CopyTo()
    {
        object[] obj = new object[3];

        obj[0] = _id;
        obj[1] = _num;
        obj[2] = _des;
        return obj;
    }
}
