/*
 * Holds one Teamdan row of twenty values: level, the danbig and dansmall numbers, the danname and
 * danpic strings, a needscoremin/needscoremax pair, a week group and a month group, and a version.
 * The week and month groups each hold a name, a des text and two item/count pairs. Values arrive
 * from an XML element or a TeamdanScript and are then handed to XmlObject.Parse. Outside code only
 * reads them through properties. CopyTo and CopyFrom flatten the values into a twenty-slot object
 * array that both methods index identically.
 */
using System.Xml;

public class Teamdan :XmlObject
{
    private int _level;
    private int _danbig;
    private string _danname;
    private int _dansmall;
    private string _danpic;
    /// <summary>
    /// needscoremin and needscoremax are parsed independently, and nothing in this class checks
    /// that the minimum is not above the maximum.
    /// </summary>
    private int _needscoremin;
    private int _needscoremax;
    private string _weekname;
    private string _weekdes;
    private int _weekitem1;
    private int _weeknum1;
    private int _weekitem2;
    private int _weeknum2;
    /// <summary>
    /// The mounth spelling is used consistently for these two fields in the XML tag names, the
    /// script fields and the properties, while the item and count fields use month. Changing the
    /// spelling on only one side breaks the lookup by name.
    /// </summary>
    private string _mounthname;
    private string _mounthdes;
    private int _monthitem1;
    private int _monthnum1;
    private int _monthitem2;
    private int _monthnum2;
    private int _version;

    public int level
    {
        get
        {
            return _level;
        }

    }
    public int danbig
    {
        get
        {
            return _danbig;
        }

    }
    public string danname
    {
        get
        {
            return _danname;
        }

    }
    public int dansmall
    {
        get
        {
            return _dansmall;
        }

    }
    public string danpic
    {
        get
        {
            return _danpic;
        }

    }
    public int needscoremin
    {
        get
        {
            return _needscoremin;
        }

    }
    public int needscoremax
    {
        get
        {
            return _needscoremax;
        }

    }
    public string weekname
    {
        get
        {
            return _weekname;
        }

    }
    public string weekdes
    {
        get
        {
            return _weekdes;
        }

    }
    public int weekitem1
    {
        get
        {
            return _weekitem1;
        }

    }
    public int weeknum1
    {
        get
        {
            return _weeknum1;
        }

    }
    public int weekitem2
    {
        get
        {
            return _weekitem2;
        }

    }
    public int weeknum2
    {
        get
        {
            return _weeknum2;
        }

    }
    public string mounthname
    {
        get
        {
            return _mounthname;
        }

    }
    public string mounthdes
    {
        get
        {
            return _mounthdes;
        }

    }
    public int monthitem1
    {
        get
        {
            return _monthitem1;
        }

    }
    public int monthnum1
    {
        get
        {
            return _monthnum1;
        }

    }
    public int monthitem2
    {
        get
        {
            return _monthitem2;
        }

    }
    public int monthnum2
    {
        get
        {
            return _monthnum2;
        }

    }
    public int version
    {
        get
        {
            return _version;
        }

    }

    /// <summary>
    /// Element names are matched case-sensitively against the spellings below, and missing elements
    /// leave fields as they were. A numeric element with non-integer text throws FormatException
    /// from int.Parse and stops parsing partway. The fields before it are then already updated, and
    /// base.Parse is not reached.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("level") != null)
        {
            _level = int.Parse(node.SelectSingleNode("level").InnerText);
        }

        if (node.SelectSingleNode("danbig") != null)
        {
            _danbig = int.Parse(node.SelectSingleNode("danbig").InnerText);
        }

        if (node.SelectSingleNode("danname") != null)
        {
            // Text elements are taken as InnerText without trimming, so whitespace around the text
            // in the XML is kept.
            _danname = node.SelectSingleNode("danname").InnerText;
        }

        if (node.SelectSingleNode("dansmall") != null)
        {
            _dansmall = int.Parse(node.SelectSingleNode("dansmall").InnerText);
        }

        if (node.SelectSingleNode("danpic") != null)
        {
            _danpic = node.SelectSingleNode("danpic").InnerText;
        }

        if (node.SelectSingleNode("needscoremin") != null)
        {
            _needscoremin = int.Parse(node.SelectSingleNode("needscoremin").InnerText);
        }

        if (node.SelectSingleNode("needscoremax") != null)
        {
            _needscoremax = int.Parse(node.SelectSingleNode("needscoremax").InnerText);
        }

        if (node.SelectSingleNode("weekname") != null)
        {
            _weekname = node.SelectSingleNode("weekname").InnerText;
        }

        if (node.SelectSingleNode("weekdes") != null)
        {
            _weekdes = node.SelectSingleNode("weekdes").InnerText;
        }

        if (node.SelectSingleNode("weekitem1") != null)
        {
            _weekitem1 = int.Parse(node.SelectSingleNode("weekitem1").InnerText);
        }

        if (node.SelectSingleNode("weeknum1") != null)
        {
            _weeknum1 = int.Parse(node.SelectSingleNode("weeknum1").InnerText);
        }

        if (node.SelectSingleNode("weekitem2") != null)
        {
            _weekitem2 = int.Parse(node.SelectSingleNode("weekitem2").InnerText);
        }

        if (node.SelectSingleNode("weeknum2") != null)
        {
            _weeknum2 = int.Parse(node.SelectSingleNode("weeknum2").InnerText);
        }

        if (node.SelectSingleNode("mounthname") != null)
        {
            _mounthname = node.SelectSingleNode("mounthname").InnerText;
        }

        if (node.SelectSingleNode("mounthdes") != null)
        {
            _mounthdes = node.SelectSingleNode("mounthdes").InnerText;
        }

        if (node.SelectSingleNode("monthitem1") != null)
        {
            _monthitem1 = int.Parse(node.SelectSingleNode("monthitem1").InnerText);
        }

        if (node.SelectSingleNode("monthnum1") != null)
        {
            _monthnum1 = int.Parse(node.SelectSingleNode("monthnum1").InnerText);
        }

        if (node.SelectSingleNode("monthitem2") != null)
        {
            _monthitem2 = int.Parse(node.SelectSingleNode("monthitem2").InnerText);
        }

        if (node.SelectSingleNode("monthnum2") != null)
        {
            _monthnum2 = int.Parse(node.SelectSingleNode("monthnum2").InnerText);
        }

        // version is read like any other integer, and nothing in this class compares it.
        if (node.SelectSingleNode("version") != null)
        {
            _version = int.Parse(node.SelectSingleNode("version").InnerText);
        }
        base.Parse(node);
    }

    /// <summary>
    /// Every field is overwritten from the script, null strings included, unlike the XML path,
    /// which skips absent elements. An argument that is not a TeamdanScript throws
    /// InvalidCastException.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        TeamdanScript dataScript = (TeamdanScript)node;
        _level = dataScript.level;
        _danbig = dataScript.danbig;
        _danname = dataScript.danname;
        _dansmall = dataScript.dansmall;
        _danpic = dataScript.danpic;
        _needscoremin = dataScript.needscoremin;
        _needscoremax = dataScript.needscoremax;
        _weekname = dataScript.weekname;
        _weekdes = dataScript.weekdes;
        _weekitem1 = dataScript.weekitem1;
        _weeknum1 = dataScript.weeknum1;
        _weekitem2 = dataScript.weekitem2;
        _weeknum2 = dataScript.weeknum2;
        _mounthname = dataScript.mounthname;
        _mounthdes = dataScript.mounthdes;
        _monthitem1 = dataScript.monthitem1;
        _monthnum1 = dataScript.monthnum1;
        _monthitem2 = dataScript.monthitem2;
        _monthnum2 = dataScript.monthnum2;
        _version = dataScript.version;
        base.Parse(node);
    }

    public override string ToString()
    {
        // The format string has twenty placeholders, 0 to 19, matched by position to the twenty
        // arguments. A placeholder index with no matching argument makes string.Format throw
        // FormatException, so new fields need both.
        return string.Format("Teamdan:[,level={0},danbig={1},danname={2},dansmall={3},danpic={4},needscoremin={5},needscoremax={6},weekname={7},weekdes={8},weekitem1={9},weeknum1={10},weekitem2={11},weeknum2={12},mounthname={13},mounthdes={14},monthitem1={15},monthnum1={16},monthitem2={17},monthnum2={18},version={19}]",level,danbig,danname,dansmall,danpic,needscoremin,needscoremax,weekname,weekdes,weekitem1,weeknum1,weekitem2,weeknum2,mounthname,mounthdes,monthitem1,monthnum1,monthitem2,monthnum2,version);
    }

    public override void Clear()
    {
    }
    public override object Copy()
    {
        // This is a shallow copy: the clone shares its six string references with this instance.
        return this.MemberwiseClone();
    }
    public void CopyFrom(object[] obj)
    {
        // Strings sit in slots 2, 4, 7, 8, 13 and 14, with boxed ints everywhere else. A slot of
        // the wrong type throws InvalidCastException partway through, leaving the earlier fields
        // already overwritten.
        if(obj == null)
        {
            return;
        }
        _level = (int)obj[0];
    _danbig = (int)obj[1];
    _danname = (string)obj[2];
    _dansmall = (int)obj[3];
    _danpic = (string)obj[4];
    _needscoremin = (int)obj[5];
    _needscoremax = (int)obj[6];
    _weekname = (string)obj[7];
    _weekdes = (string)obj[8];
    _weekitem1 = (int)obj[9];
    _weeknum1 = (int)obj[10];
    _weekitem2 = (int)obj[11];
    _weeknum2 = (int)obj[12];
    _mounthname = (string)obj[13];
    _mounthdes = (string)obj[14];
    _monthitem1 = (int)obj[15];
    _monthnum1 = (int)obj[16];
    _monthitem2 = (int)obj[17];
    _monthnum2 = (int)obj[18];
    _version = (int)obj[19];
    }
    public object[] CopyTo()
    {
        // The array is built in the same index order that CopyFrom reads, so CopyFrom(CopyTo())
        // restores every value.
        object[] temp= new object[20];
        temp[0] = _level;
        temp[1] = _danbig;
        temp[2] = _danname;
        temp[3] = _dansmall;
        temp[4] = _danpic;
        temp[5] = _needscoremin;
        temp[6] = _needscoremax;
        temp[7] = _weekname;
        temp[8] = _weekdes;
        temp[9] = _weekitem1;
        temp[10] = _weeknum1;
        temp[11] = _weekitem2;
        temp[12] = _weeknum2;
        temp[13] = _mounthname;
        temp[14] = _mounthdes;
        temp[15] = _monthitem1;
        temp[16] = _monthnum1;
        temp[17] = _monthitem2;
        temp[18] = _monthnum2;
        temp[19] = _version;
        return temp;
    }
}
