/*
 * Loads one record of id, mode, time, min, max, map, picture, des, biochemical and open from XML
 * child elements or from a PvedatemultyScript asset, and exposes them read-only. CopyTo and
 * CopyFrom convert these to and from a ten-slot object array in that same order. mode, map,
 * picture and des are raw strings, and the other six values are integers. All five conversions
 * list the fields in the same sequence, so adding a field means changing each of them and the
 * array size.
 */
using UnityEngine;
using System.Xml;

public class Pvedatemulty : XmlObject
{
    private string _mode;
    private int _time;
    /// <summary>
    /// min and max are stored independently. Nothing here checks that min is not greater than max.
    /// </summary>
    private int _min;
    private int _max;
    private string _map;
    private string _picture;
    private string _des;
    /// <summary>
    /// biochemical and open are kept as the integers parsed. Nothing here maps them to true or
    /// false.
    /// </summary>
    private int _biochemical;
    private int _open;

    public Pvedatemulty()
    {
    }

    public override int id
    {
        get { return _id; }
    }
    public string mode
    {
        get { return _mode; }
    }
    public int time
    {
        get { return _time; }
    }
    public int min
    {
        get { return _min; }
    }
    public int max
    {
        get { return _max; }
    }
    public string map
    {
        get { return _map; }
    }
    public string picture
    {
        get { return _picture; }
    }
    public string des
    {
        get { return _des; }
    }
    public int biochemical
    {
        get { return _biochemical; }
    }
    public int open
    {
        get { return _open; }
    }

    public override void Parse(XmlNode node)
    {
        // Each element is optional, and an absent one leaves its field unchanged. Present numeric
        // elements must hold integer text, or int.Parse throws before base.Parse runs.
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse((node.SelectSingleNode("id").InnerText));
        }
        if (node.SelectSingleNode("mode") != null)
        {
            _mode = (node.SelectSingleNode("mode").InnerText);
        }
        if (node.SelectSingleNode("time") != null)
        {
            _time = int.Parse((node.SelectSingleNode("time").InnerText));
        }
        if (node.SelectSingleNode("min") != null)
        {
            _min = int.Parse((node.SelectSingleNode("min").InnerText));
        }
        if (node.SelectSingleNode("max") != null)
        {
            _max = int.Parse((node.SelectSingleNode("max").InnerText));
        }
        if (node.SelectSingleNode("map") != null)
        {
            _map = (node.SelectSingleNode("map").InnerText);
        }
        if (node.SelectSingleNode("picture") != null)
        {
            _picture = (node.SelectSingleNode("picture").InnerText);
        }
        if (node.SelectSingleNode("des") != null)
        {
            _des = (node.SelectSingleNode("des").InnerText);
        }
        if (node.SelectSingleNode("biochemical") != null)
        {
            // Text such as "true" in biochemical or open makes int.Parse throw FormatException.
            // These elements need integer text such as 0 or 1.
            _biochemical = int.Parse((node.SelectSingleNode("biochemical").InnerText));
        }
        if (node.SelectSingleNode("open") != null)
        {
            _open = int.Parse((node.SelectSingleNode("open").InnerText));
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException for any ScriptableBase that is not a
        // PvedatemultyScript.
        PvedatemultyScript info = (PvedatemultyScript)node;
        _id = info.id;
        _mode = info.mode;
        _time = info.time;
        _min = info.min;
        _max = info.max;
        _map = info.map;
        _picture = info.picture;
        _des = info.des;
        _biochemical = info.biochemical;
        _open = info.open;
        base.Parse(node);
    }

    public override string ToString()
    {
        // Ten placeholders {0} to {9} line up with the ten arguments in field order.
        return string.Format("Pvedatemulty:[,id={0},mode={1},time={2},min={3},max={4},map={5},picture={6},des={7},biochemical={8},open={9}]", id, mode, time, min, max, map, picture, des, biochemical, open);
    }

    public override void Clear()
    {

    }
    public override object Copy()
    {
        // The copy is shallow. Every field declared here is an int or an immutable string, so the
        // clone shares nothing mutable through them.
        return MemberwiseClone();
    }

    public void CopyFrom(object[] obj)
    {
        if (obj == null) return;

        // Index order: 0 id, 1 mode, 2 time, 3 min, 4 max, 5 map, 6 picture, 7 des, 8 biochemical,
        // 9 open. Slots 0, 2, 3, 4, 8 and 9 need boxed ints. An array shorter than ten throws
        // IndexOutOfRangeException partway through.
        _id = (int)obj[0];
        _mode = (string)obj[1];
        _time = (int)obj[2];
        _min = (int)obj[3];
        _max = (int)obj[4];
        _map = (string)obj[5];
        _picture = (string)obj[6];
        _des = (string)obj[7];
        _biochemical = (int)obj[8];
        _open = (int)obj[9];
    }
    public object[] CopyTo()
    {
        // The size 10 matches the highest index 9 that CopyFrom reads.
        object[] obj = new object[10];

        obj[0] = _id;
        obj[1] = _mode;
        obj[2] = _time;
        obj[3] = _min;
        obj[4] = _max;
        obj[5] = _map;
        obj[6] = _picture;
        obj[7] = _des;
        obj[8] = _biochemical;
        obj[9] = _open;
        // The array is new on each call. Integer fields are boxed into it, so changing the array
        // does not touch this object.
        return obj;
    }
}
