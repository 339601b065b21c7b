/*
 * Holds one Tseasontime row: an integer qualifying value and the start and endseason strings. The
 * values are read from XML or a TseasontimeScript and then passed to XmlObject.Parse. CopyTo and
 * CopyFrom move the three values through a three-slot array, with qualifying first.
 */
using System.Xml;

public class Tseasontime :XmlObject
{
    private int _qualifying;
    private string _start;
    private string _endseason;

    public int qualifying
    {
        get
        {
            return _qualifying;
        }

    }
    public string start
    {
        get
        {
            return _start;
        }

    }
    public string endseason
    {
        get
        {
            return _endseason;
        }

    }

    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("qualifying") != null)
        {
            _qualifying = int.Parse(node.SelectSingleNode("qualifying").InnerText);
        }

        // start and endseason stay as raw InnerText. No date parsing or format check happens here,
        // so callers must interpret the text themselves.
        if (node.SelectSingleNode("start") != null)
        {
            _start = node.SelectSingleNode("start").InnerText;
        }

        if (node.SelectSingleNode("endseason") != null)
        {
            _endseason = node.SelectSingleNode("endseason").InnerText;
        }
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        // All three fields are overwritten, even with null strings from the script. A different
        // ScriptableBase type throws on the cast.
        TseasontimeScript dataScript = (TseasontimeScript)node;
        _qualifying = dataScript.qualifying;
        _start = dataScript.start;
        _endseason = dataScript.endseason;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Tseasontime:[,qualifying={0},start={1},endseason={2}]",qualifying,start,endseason);
    }

    public override void Clear()
    {
    }
    public override object Copy()
    {
        return this.MemberwiseClone();
    }
    public void CopyFrom(object[] obj)
    {
        if(obj == null)
        {
            return;
        }
        // Slot 0 must be a boxed int, and slots 1 and 2 must be strings or null.
        _qualifying = (int)obj[0];
    _start = (string)obj[1];
    _endseason = (string)obj[2];
    }
    public object[] CopyTo()
    {
        object[] temp= new object[3];
        temp[0] = _qualifying;
        temp[1] = _start;
        temp[2] = _endseason;
        return temp;
    }
}
