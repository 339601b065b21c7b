/*
 * Holds a record of four ints (id, type, num, upid) that can be filled from child elements of an
 * XML node, from an UavskillstoneScript object, or from the four-slot object array made by CopyTo.
 * It follows the same pattern as Uavskilldata, but with no strings or arrays.
 */
using System;
using System.Xml;
using ICSharpCode.SharpZipLib.GZip;

public class Uavskillstone : XmlObject
{
    #region Members
    
    private int _type;
    private int _num;
    private int _upid;
    #endregion

    public Uavskillstone()
    {
    }
    
    public override int id
    {
        get
        {
            return _id;
        }
    }
    public int type
    {
        get
        {
            return _type;
        }
    }
    public int num
    {
        get
        {
            return _num;
        }
    }
    public int upid
    {
        get
        {
            return _upid;
        }
    }
    
    
    /// <summary>
    /// An absent element leaves its field unchanged, while an empty or non-numeric one makes
    /// int.Parse throw.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null) {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        } 
        if (node.SelectSingleNode("type") != null) {
            _type = int.Parse(node.SelectSingleNode("type").InnerText);
        } 
        if (node.SelectSingleNode("num") != null) {
            _num = int.Parse(node.SelectSingleNode("num").InnerText);
        } 
        if (node.SelectSingleNode("upid") != null) {
            _upid = int.Parse(node.SelectSingleNode("upid").InnerText);
        } 
        base.Parse(node);
    }

    /// <summary>
    /// Any ScriptableBase that is not an UavskillstoneScript throws InvalidCastException.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        UavskillstoneScript nodeData = (UavskillstoneScript)node;
        _id = nodeData.id;
        _type = nodeData.type;
        _num = nodeData.num;
        _upid = nodeData.upid;
        base.Parse(node);
    }
    public override string ToString()
    {
        return String.Format("Uavskillstone:[,id={0},type={1},num={2},upid={3}]",id,type,num,upid);
    }

    public override void Clear()
    {
    }

    /// <summary>
    /// Every field declared in this class is an int, so the clone shares none of them with the
    /// original.
    /// </summary>
    public override object Copy()
    {
        return this.MemberwiseClone();
    }

    /// <summary>
    /// Slots 0 to 3 must hold boxed ints in CopyTo's order. A null array is ignored, while a null
    /// slot or an array shorter than four throws.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
            return;
        _id = (int)obj[0];
        _type = (int)obj[1];
        _num = (int)obj[2];
        _upid = (int)obj[3];
    }
    
    public object[] CopyTo()
    {
        object[] res = new object[4];
        res[0] = _id;
        res[1] = _type;
        res[2] = _num;
        res[3] = _upid;
        return res;
    }
}
