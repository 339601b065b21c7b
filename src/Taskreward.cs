/*
 * Holds one Taskreward record of seven integers, filled from an XML element or a TaskrewardScript
 * and then passed on to XmlObject.Parse. Outside code can only read the fields. CopyTo and
 * CopyFrom move them through a seven-slot object array in the same order, with id in slot 0 and
 * num2 in slot 6.
 */
using System.Xml;

public class Taskreward :XmlObject
{
    private int _chance;
    private int _diamond;
    private int _item1;
    private int _num1;
    private int _item2;
    private int _num2;

    public override int id
    {
        get
        {
            return _id;
        }
    }
    public int chance
    {
        get
        {
            return _chance;
        }

    }
    public int diamond
    {
        get
        {
            return _diamond;
        }

    }
    public int item1
    {
        get
        {
            return _item1;
        }

    }
    public int num1
    {
        get
        {
            return _num1;
        }

    }
    public int item2
    {
        get
        {
            return _item2;
        }

    }
    public int num2
    {
        get
        {
            return _num2;
        }

    }

    /// <summary>
    /// Present elements go through int.Parse, so negative values are accepted and non-integer text
    /// throws. Absent elements keep the field's previous value, which is 0 on a fresh instance.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }

        if (node.SelectSingleNode("chance") != null)
        {
            _chance = int.Parse(node.SelectSingleNode("chance").InnerText);
        }

        if (node.SelectSingleNode("diamond") != null)
        {
            _diamond = int.Parse(node.SelectSingleNode("diamond").InnerText);
        }

        if (node.SelectSingleNode("item1") != null)
        {
            _item1 = int.Parse(node.SelectSingleNode("item1").InnerText);
        }

        if (node.SelectSingleNode("num1") != null)
        {
            _num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
        }

        if (node.SelectSingleNode("item2") != null)
        {
            _item2 = int.Parse(node.SelectSingleNode("item2").InnerText);
        }

        if (node.SelectSingleNode("num2") != null)
        {
            _num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
        }
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        // Casting to TaskrewardScript throws InvalidCastException if another ScriptableBase type
        // is passed.
        TaskrewardScript dataScript = (TaskrewardScript)node;
        _id = dataScript.id;
        _chance = dataScript.chance;
        _diamond = dataScript.diamond;
        _item1 = dataScript.item1;
        _num1 = dataScript.num1;
        _item2 = dataScript.item2;
        _num2 = dataScript.num2;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Taskreward:[,id={0},chance={1},diamond={2},item1={3},num1={4},item2={5},num2={6}]",id,chance,diamond,item1,num1,item2,num2);
    }

    public override void Clear()
    {
    }
    public override object Copy()
    {
        // The shallow clone carries the inherited fields along with the seven integers.
        return this.MemberwiseClone();
    }
    public void CopyFrom(object[] obj)
    {
        // Unboxing needs exact int boxes: a boxed long or a string in any slot throws
        // InvalidCastException. A null array returns without changes.
        if(obj == null)
        {
            return;
        }
        _id = (int)obj[0];
    _chance = (int)obj[1];
    _diamond = (int)obj[2];
    _item1 = (int)obj[3];
    _num1 = (int)obj[4];
    _item2 = (int)obj[5];
    _num2 = (int)obj[6];
    }
    public object[] CopyTo()
    {
        // The ints are boxed into slots 0 to 6 in declaration order, matching the indexes CopyFrom
        // reads.
        object[] temp= new object[7];
        temp[0] = _id;
        temp[1] = _chance;
        temp[2] = _diamond;
        temp[3] = _item1;
        temp[4] = _num1;
        temp[5] = _item2;
        temp[6] = _num2;
        return temp;
    }
}
