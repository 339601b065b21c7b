/*
 * Loads one record of 18 values from XML child elements or from a ProtectiveScript asset, and
 * exposes each value through a read-only property. The values are an integer id, three strings
 * (name, description, spriteid), thirteen more integers from class through data3, and a string
 * array source. CopyTo and CopyFrom pack the same values into an 18-slot object array, and both
 * must agree on the index order. Parse(XmlNode), Parse(ScriptableBase), ToString, CopyFrom and
 * CopyTo all list the fields in one sequence, so adding a field means updating each of them and
 * the array size.
 */
using UnityEngine;
using System.Xml;

public class Protective : XmlObject
{
    private string _description;
    private string _spriteid;
    /// <summary>
    /// This value is read from an XML element named "class" and shown as class by ToString. It is
    /// held as classType because class is a reserved word in C#.
    /// </summary>
    private int _classType;
    private int _subclass;
    private int _quality;
    private int _value;
    private int _repairgold;
    private int _durable;
    private int _weaponsoft;
    private int _headDef;
    private int _bodyDef;
    private int _boomDef;
    private int _data1;
    private int _data2;
    private int _data3;
    private string[] _source;

    public Protective()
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
    public string description
    {
        get { return _description; }
    }
    public string spriteid
    {
        get { return _spriteid; }
    }
    public int classType
    {
        get { return _classType; }
    }
    public int subclass
    {
        get { return _subclass; }
    }
    public int quality
    {
        get { return _quality; }
    }
    public int value
    {
        get { return _value; }
    }
    public int repairgold
    {
        get { return _repairgold; }
    }
    public int durable
    {
        get { return _durable; }
    }
    public int weaponsoft
    {
        get { return _weaponsoft; }
    }
    public int headDef
    {
        get { return _headDef; }
    }
    public int bodyDef
    {
        get { return _bodyDef; }
    }
    public int boomDef
    {
        get { return _boomDef; }
    }
    public int data1
    {
        get { return _data1; }
    }
    public int data2
    {
        get { return _data2; }
    }
    public int data3
    {
        get { return _data3; }
    }
    public string[] source
    {
        get { return _source; }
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
        if (node.SelectSingleNode("description") != null)
        {
            _description = (node.SelectSingleNode("description").InnerText);
        }
        if (node.SelectSingleNode("spriteid") != null)
        {
            _spriteid = (node.SelectSingleNode("spriteid").InnerText);
        }
        // The element looked up here is "class", not "classType". The ScriptableBase overload
        // reads info.classType instead.
        if (node.SelectSingleNode("class") != null)
        {
            _classType = int.Parse((node.SelectSingleNode("class").InnerText));
        }
        if (node.SelectSingleNode("subclass") != null)
        {
            _subclass = int.Parse((node.SelectSingleNode("subclass").InnerText));
        }
        // Every numeric element that is present must contain integer text. One bad value throws
        // and stops Parse: fields read before it stay assigned, later fields stay unchanged, and
        // base.Parse is not reached.
        if (node.SelectSingleNode("quality") != null)
        {
            _quality = int.Parse((node.SelectSingleNode("quality").InnerText));
        }
        if (node.SelectSingleNode("value") != null)
        {
            _value = int.Parse((node.SelectSingleNode("value").InnerText));
        }
        if (node.SelectSingleNode("repairgold") != null)
        {
            _repairgold = int.Parse((node.SelectSingleNode("repairgold").InnerText));
        }
        if (node.SelectSingleNode("durable") != null)
        {
            _durable = int.Parse((node.SelectSingleNode("durable").InnerText));
        }
        if (node.SelectSingleNode("weaponsoft") != null)
        {
            _weaponsoft = int.Parse((node.SelectSingleNode("weaponsoft").InnerText));
        }
        if (node.SelectSingleNode("headDef") != null)
        {
            _headDef = int.Parse((node.SelectSingleNode("headDef").InnerText));
        }
        if (node.SelectSingleNode("bodyDef") != null)
        {
            _bodyDef = int.Parse((node.SelectSingleNode("bodyDef").InnerText));
        }
        if (node.SelectSingleNode("boomDef") != null)
        {
            _boomDef = int.Parse((node.SelectSingleNode("boomDef").InnerText));
        }
        if (node.SelectSingleNode("data1") != null)
        {
            _data1 = int.Parse((node.SelectSingleNode("data1").InnerText));
        }
        if (node.SelectSingleNode("data2") != null)
        {
            _data2 = int.Parse((node.SelectSingleNode("data2").InnerText));
        }
        if (node.SelectSingleNode("data3") != null)
        {
            _data3 = int.Parse((node.SelectSingleNode("data3").InnerText));
        }
        if (node.SelectSingleNode("source") != null)
        {
            // The source text is passed whole to ParseToStrArr, and the array it returns is kept
            // as it is.
            _source = ParseToStrArr(node.SelectSingleNode("source").InnerText);
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException for any ScriptableBase that is not a
        // ProtectiveScript.
        ProtectiveScript info = (ProtectiveScript)node;
        _id = info.id;
        _name = info.name;
        _description = info.description;
        _spriteid = info.spriteid;
        _classType = info.classType;
        _subclass = info.subclass;
        _quality = info.quality;
        _value = info.value;
        _repairgold = info.repairgold;
        _durable = info.durable;
        _weaponsoft = info.weaponsoft;
        _headDef = info.headDef;
        _bodyDef = info.bodyDef;
        _boomDef = info.boomDef;
        _data1 = info.data1;
        _data2 = info.data2;
        _data3 = info.data3;
        // source is taken by reference from the asset, so this object and the asset share one
        // array.
        _source = info.source;
        base.Parse(node);
    }

    public override string ToString()
    {
        // Eighteen placeholders match eighteen arguments. source formats as its type name
        // (System.String[]), not as its items.
        return string.Format("Protective:[,id={0},name={1},description={2},spriteid={3},class={4},subclass={5},quality={6},value={7},repairgold={8},durable={9},weaponsoft={10},headDef={11},bodyDef={12},boomDef={13},data1={14},data2={15},data3={16},source={17}]", id, name, description, spriteid, classType, subclass, quality, value, repairgold, durable, weaponsoft, headDef, bodyDef, boomDef, data1, data2, data3, source);
    }

    public override void Clear()
    {

    }
    public override object Copy()
    {
        // The copy is shallow, so the clone shares the same source array. The other fields are
        // ints or immutable strings.
        return MemberwiseClone();
    }

    public void CopyFrom(object[] obj)
    {
        if (obj == null) return;

        // Index map: 0 id, 1 name, 2 description, 3 spriteid, 4 class, 5 subclass, 6 quality, 7
        // value, 8 repairgold, 9 durable, 10 weaponsoft, 11 headDef, 12 bodyDef, 13 boomDef, 14 to
        // 16 data1 to data3, 17 source. An array shorter than 18 throws IndexOutOfRangeException
        // partway through, after the earlier fields are already overwritten.
        _id = (int)obj[0];
        _name = (string)obj[1];
        _description = (string)obj[2];
        _spriteid = (string)obj[3];
        // Slots 4 to 16 must hold boxed ints. A boxed long or another type throws
        // InvalidCastException at the first slot that does not match.
        _classType = (int)obj[4];
        _subclass = (int)obj[5];
        _quality = (int)obj[6];
        _value = (int)obj[7];
        _repairgold = (int)obj[8];
        _durable = (int)obj[9];
        _weaponsoft = (int)obj[10];
        _headDef = (int)obj[11];
        _bodyDef = (int)obj[12];
        _boomDef = (int)obj[13];
        _data1 = (int)obj[14];
        _data2 = (int)obj[15];
        _data3 = (int)obj[16];
        // Slot 17 must be a string[] or null. The array is stored by reference, not copied.
        _source = (string[])obj[17];
    }
    public object[] CopyTo()
    {
        // The size 18 matches the highest index 17 that CopyFrom reads.
        object[] obj = new object[18];

        obj[0] = _id;
        obj[1] = _name;
        obj[2] = _description;
        obj[3] = _spriteid;
        obj[4] = _classType;
        obj[5] = _subclass;
        obj[6] = _quality;
        obj[7] = _value;
        obj[8] = _repairgold;
        obj[9] = _durable;
        obj[10] = _weaponsoft;
        obj[11] = _headDef;
        obj[12] = _bodyDef;
        obj[13] = _boomDef;
        obj[14] = _data1;
        obj[15] = _data2;
        obj[16] = _data3;
        // source is placed by reference, so changing an element in the returned array also changes
        // this object's array.
        obj[17] = _source;
        return obj;
    }
}
