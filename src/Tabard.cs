/*
 * Holds one Tabard record of eight values, read from an XML element or from a TabardScript asset.
 * Both Parse overloads fill the private fields and then hand the same source on to
 * XmlObject.Parse. The properties only read those fields back. CopyTo and CopyFrom share one fixed
 * slot order, so an array produced by CopyTo can be passed straight back into CopyFrom.
 */
using System.Xml;

public class Tabard :XmlObject
{
    private string _guildpic;
    private string _des;
    private int _unlock;
    private int _parameter;
    private int _data1;
    private int _data2;
    private int _data3;

    /// <summary>
    /// _id is the field inherited from XmlObject; this override exposes it through a getter with no
    /// setter.
    /// </summary>
    public override int id
    {
        get
        {
            return _id;
        }
    }
    public string guildpic
    {
        get
        {
            return _guildpic;
        }

    }
    public string des
    {
        get
        {
            return _des;
        }

    }
    public int unlock
    {
        get
        {
            return _unlock;
        }

    }
    public int parameter
    {
        get
        {
            return _parameter;
        }

    }
    public int data1
    {
        get
        {
            return _data1;
        }

    }
    public int data2
    {
        get
        {
            return _data2;
        }

    }
    public int data3
    {
        get
        {
            return _data3;
        }

    }

    /// <summary>
    /// Each child element is looked up by its exact, case-sensitive name. A missing element leaves
    /// its field at its previous value. Numeric text that int.Parse rejects, such as an empty
    /// string, throws FormatException before base.Parse is reached.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }

        if (node.SelectSingleNode("guildpic") != null)
        {
            _guildpic = node.SelectSingleNode("guildpic").InnerText;
        }

        if (node.SelectSingleNode("des") != null)
        {
            _des = node.SelectSingleNode("des").InnerText;
        }

        if (node.SelectSingleNode("unlock") != null)
        {
            _unlock = int.Parse(node.SelectSingleNode("unlock").InnerText);
        }

        if (node.SelectSingleNode("parameter") != null)
        {
            _parameter = int.Parse(node.SelectSingleNode("parameter").InnerText);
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
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException for any other ScriptableBase subtype.
        TabardScript dataScript = (TabardScript)node;
        _id = dataScript.id;
        _guildpic = dataScript.guildpic;
        _des = dataScript.des;
        _unlock = dataScript.unlock;
        _parameter = dataScript.parameter;
        _data1 = dataScript.data1;
        _data2 = dataScript.data2;
        _data3 = dataScript.data3;
        base.Parse(node);
    }

    public override string ToString()
    {
        // string.Format prints a null string as empty, so a record with id 3 and no des shows id=3
        // followed by des= with nothing after it.
        return string.Format("Tabard:[,id={0},guildpic={1},des={2},unlock={3},parameter={4},data1={5},data2={6},data3={7}]",id,guildpic,des,unlock,parameter,data1,data2,data3);
    }

    public override void Clear()
    {
    }
    public override object Copy()
    {
        // MemberwiseClone gives a shallow copy, so the clone shares the same guildpic and des
        // string instances.
        return this.MemberwiseClone();
    }
    public void CopyFrom(object[] obj)
    {
        // A null array leaves every field unchanged. An array shorter than eight throws
        // IndexOutOfRangeException. Each slot must hold exactly a boxed int or a string in
        // CopyTo's order, or the unboxing cast throws.
        if(obj == null)
        {
            return;
        }
        _id = (int)obj[0];
    _guildpic = (string)obj[1];
    _des = (string)obj[2];
    _unlock = (int)obj[3];
    _parameter = (int)obj[4];
    _data1 = (int)obj[5];
    _data2 = (int)obj[6];
    _data3 = (int)obj[7];
    }
    public object[] CopyTo()
    {
        object[] temp= new object[8];
        temp[0] = _id;
        temp[1] = _guildpic;
        temp[2] = _des;
        temp[3] = _unlock;
        temp[4] = _parameter;
        temp[5] = _data1;
        temp[6] = _data2;
        temp[7] = _data3;
        return temp;
    }
}
