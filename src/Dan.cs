/*
 * Holds one rank-tier record behind read-only properties, so its values change only through the
 * load methods. The record has a rank number, display flags, a name, a picture, score bounds,
 * weekly and monthly reward text with item and count pairs, and a version. Three load paths fill
 * the same twenty private fields: Parse(XmlNode) reads child elements by name,
 * Parse(ScriptableBase) copies from a DanScript asset, and CopyFrom unpacks a twenty-slot object
 * array. CopyTo writes that array in the same slot order, so CopyFrom(CopyTo()) rebuilds an
 * identical record. Both Parse overloads end by calling the base Parse with the same input.
 */
using System.Xml;

public class Dan : XmlObject
{
    /// <summary>
    /// Every field starts at its default (0 or null) and stays there when its source leaves it out,
    /// since only the load methods write to them.
    /// </summary>
    private int _level ;
    private int _danbig ;
    private string _danname ;
    private int _dansmall ;
    private string _danpic ;
    private int _needscoremin ;
    private int _needscoremax ;
    private string _weekname ;
    private string _weekdes ;
    private int _weekitem1 ;
    private int _weeknum1 ;
    private int _weekitem2 ;
    private int _weeknum2 ;
    private string _mounthname ;
    private string _mounthdes ;
    private int _monthitem1 ;
    private int _monthnum1 ;
    private int _monthitem2 ;
    private int _monthnum2 ;
    private int _version ;
	public Dan(){
	}
    /// <summary>
    /// 段位编号
    /// </summary>
    public   int level{
        get{ return _level; }
    }
    /// <summary>
    /// 显示大段位小段位 0=不显示 1=显示
    /// </summary>
    public   int danbig{
        get{ return _danbig; }
    }
    /// <summary>
    /// 段位名称
    /// </summary>
    public   string danname{
        get{ return _danname; }
    }
    /// <summary>
    /// 显示大小,0=不显示 1=一小 2=二小 3=三小 4=四小 5=五小
    /// </summary>
    public   int dansmall{
        get{ return _dansmall; }
    }
    /// <summary>
    /// 段位显示图片
    /// </summary>
    public   string danpic{
        get{ return _danpic; }
    }
    /// <summary>
    /// 所需分数下限
    /// </summary>
    public   int needscoremin{
        get{ return _needscoremin; }
    }
    /// <summary>
    /// 所需分数上限
    /// </summary>
    public   int needscoremax{
        get{ return _needscoremax; }
    }
    /// <summary>
    /// 周副标题
    /// </summary>
    public   string weekname{
        get{ return _weekname; }
    }
    /// <summary>
    /// 周描述
    /// </summary>
    public   string weekdes{
        get{ return _weekdes; }
    }
    /// <summary>
    /// 周对战物品1
    /// </summary>
    public   int weekitem1{
        get{ return _weekitem1; }
    }
    /// <summary>
    /// 周对战物品数量
    /// </summary>
    public   int weeknum1{
        get{ return _weeknum1; }
    }
    /// <summary>
    /// 周对战物品2
    /// </summary>
    public   int weekitem2{
        get{ return _weekitem2; }
    }
    /// <summary>
    /// 周对战物品数量
    /// </summary>
    public   int weeknum2{
        get{ return _weeknum2; }
    }
    /// <summary>
    /// 月副标题
    /// </summary>
    public   string mounthname{
        get{ return _mounthname; }
    }
    /// <summary>
    /// 月奖励描述
    /// </summary>
    public   string mounthdes{
        get{ return _mounthdes; }
    }
    /// <summary>
    /// 月对战奖励物品1
    /// </summary>
    public   int monthitem1{
        get{ return _monthitem1; }
    }
    /// <summary>
    /// 月奖励物品1数量
    /// </summary>
    public   int monthnum1{
        get{ return _monthnum1; }
    }
    /// <summary>
    /// 月对战奖励物品2
    /// </summary>
    public   int monthitem2{
        get{ return _monthitem2; }
    }
    /// <summary>
    /// 月奖励物品2数量
    /// </summary>
    public   int monthnum2{
        get{ return _monthnum2; }
    }
    /// <summary>
    /// 版本号
    /// </summary>
    public   int version{
        get{ return _version; }
    }
    /// <summary>
    /// Each element is looked up by name as a direct child with SelectSingleNode. A missing element
    /// leaves the field's current value untouched: on a fresh instance it stays 0 or null, and on a
    /// reused instance it keeps the earlier value. Element names must match exactly, including
    /// mounthname and mounthdes.
    /// </summary>
    public override void Parse (System.Xml.XmlNode node){
        if (node.SelectSingleNode("level") != null){
            // int.Parse throws FormatException for empty or non-numeric text such as "1.5" and
            // OverflowException beyond the int range. Fields assigned before the throw keep their
            // new values.
            _level = int.Parse(node.SelectSingleNode("level").InnerText);
        }
        if (node.SelectSingleNode("danbig") != null){
            _danbig = int.Parse(node.SelectSingleNode("danbig").InnerText);
        }
        if (node.SelectSingleNode("danname") != null){
            // String fields take InnerText as it is, without trimming; an empty element gives an
            // empty string, not null.
            _danname = node.SelectSingleNode("danname").InnerText;
        }
        if (node.SelectSingleNode("dansmall") != null){
            _dansmall = int.Parse(node.SelectSingleNode("dansmall").InnerText);
        }
        if (node.SelectSingleNode("danpic") != null){
            _danpic = node.SelectSingleNode("danpic").InnerText;
        }
        if (node.SelectSingleNode("needscoremin") != null){
            // The lower and upper score bounds are read independently; nothing here checks that
            // the lower is at most the upper.
            _needscoremin = int.Parse(node.SelectSingleNode("needscoremin").InnerText);
        }
        if (node.SelectSingleNode("needscoremax") != null){
            _needscoremax = int.Parse(node.SelectSingleNode("needscoremax").InnerText);
        }
        if (node.SelectSingleNode("weekname") != null){
            _weekname = node.SelectSingleNode("weekname").InnerText;
        }
        if (node.SelectSingleNode("weekdes") != null){
            _weekdes = node.SelectSingleNode("weekdes").InnerText;
        }
        if (node.SelectSingleNode("weekitem1") != null){
            _weekitem1 = int.Parse(node.SelectSingleNode("weekitem1").InnerText);
        }
        if (node.SelectSingleNode("weeknum1") != null){
            _weeknum1 = int.Parse(node.SelectSingleNode("weeknum1").InnerText);
        }
        if (node.SelectSingleNode("weekitem2") != null){
            _weekitem2 = int.Parse(node.SelectSingleNode("weekitem2").InnerText);
        }
        if (node.SelectSingleNode("weeknum2") != null){
            _weeknum2 = int.Parse(node.SelectSingleNode("weeknum2").InnerText);
        }
        if (node.SelectSingleNode("mounthname") != null){
            _mounthname = node.SelectSingleNode("mounthname").InnerText;
        }
        if (node.SelectSingleNode("mounthdes") != null){
            _mounthdes = node.SelectSingleNode("mounthdes").InnerText;
        }
        if (node.SelectSingleNode("monthitem1") != null){
            _monthitem1 = int.Parse(node.SelectSingleNode("monthitem1").InnerText);
        }
        if (node.SelectSingleNode("monthnum1") != null){
            _monthnum1 = int.Parse(node.SelectSingleNode("monthnum1").InnerText);
        }
        if (node.SelectSingleNode("monthitem2") != null){
            _monthitem2 = int.Parse(node.SelectSingleNode("monthitem2").InnerText);
        }
        if (node.SelectSingleNode("monthnum2") != null){
            _monthnum2 = int.Parse(node.SelectSingleNode("monthnum2").InnerText);
        }
        if (node.SelectSingleNode("version") != null){
            _version = int.Parse(node.SelectSingleNode("version").InnerText);
        }
        // Reached only when every read above succeeded; it receives the same node.
        base.Parse(node);
    }
    /// <summary>
    /// Copies every field unconditionally, so null strings in the asset become null here. A node
    /// that is not a DanScript makes the cast throw InvalidCastException. A null node passes the
    /// cast and then throws on the first field access.
    /// </summary>
    public override void Parse(ScriptableBase node){
        DanScript tempData = (DanScript) node;
        _level = tempData.level ;
        _danbig = tempData.danbig ;
        _danname = tempData.danname ;
        _dansmall = tempData.dansmall ;
        _danpic = tempData.danpic ;
        _needscoremin = tempData.needscoremin ;
        _needscoremax = tempData.needscoremax ;
        _weekname = tempData.weekname ;
        _weekdes = tempData.weekdes ;
        _weekitem1 = tempData.weekitem1 ;
        _weeknum1 = tempData.weeknum1 ;
        _weekitem2 = tempData.weekitem2 ;
        _weeknum2 = tempData.weeknum2 ;
        _mounthname = tempData.mounthname ;
        _mounthdes = tempData.mounthdes ;
        _monthitem1 = tempData.monthitem1 ;
        _monthnum1 = tempData.monthnum1 ;
        _monthitem2 = tempData.monthitem2 ;
        _monthnum2 = tempData.monthnum2 ;
        _version = tempData.version ;
        base.Parse(node);
	}
	/// <summary>
	/// The output starts with "Dan:[," followed by name=value pairs in field order, e.g.
	/// "Dan:[,level=3,danbig=1,..."; null strings print as empty.
	/// </summary>
	public override string ToString() {
		return string.Format("Dan:[,level={0},danbig={1},danname={2},dansmall={3},danpic={4},needscoremin={5},needscoremax={6},weekname={7},weekdes={8},weekitem1={9},weeknum1={10},weekitem2={11},weeknum2={12},mounthname={13},mounthdes={14},monthitem1={15},monthnum1={16},monthitem2={17},monthnum2={18},version={19}]",level,danbig,danname,dansmall,danpic,needscoremin,needscoremax,weekname,weekdes,weekitem1,weeknum1,weekitem2,weeknum2,mounthname,mounthdes,monthitem1,monthnum1,monthitem2,monthnum2,version);
	}
    public override void Clear() {        
    }

    /// <summary>
    /// MemberwiseClone gives a shallow copy, but every field here is an int or an immutable string,
    /// so the copy and the original cannot affect each other afterwards.
    /// </summary>
    public override object Copy(){
        return this.MemberwiseClone();
    }
    /// <summary>
    /// Slot layout, fixed by index: 0 level, 1 danbig, 2 danname, 3 dansmall, 4 danpic, 5-6 score
    /// min and max, 7-12 weekly name, description and two item/count pairs, 13-18 the monthly
    /// equivalents, 19 version. A null array is ignored. An array shorter than 20 throws
    /// IndexOutOfRangeException partway, leaving the earlier fields overwritten.
    /// </summary>
    public void CopyFrom(object[] obj){
        if(obj == null){
            return ;
        }
        // Unboxing needs the exact boxed type: a boxed long in an int slot throws
        // InvalidCastException and a null in an int slot throws NullReferenceException. A null in
        // a string slot is accepted.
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

    public object[] CopyTo(){
	    // Builds a fresh array on each call; the ints are boxed and the string references are
	    // shared, so changing the array never changes this record.
	    object[] obj = new object[20];
        obj[0] = _level;
        obj[1] = _danbig;
        obj[2] = _danname;
        obj[3] = _dansmall;
        obj[4] = _danpic;
        obj[5] = _needscoremin;
        obj[6] = _needscoremax;
        obj[7] = _weekname;
        obj[8] = _weekdes;
        obj[9] = _weekitem1;
        obj[10] = _weeknum1;
        obj[11] = _weekitem2;
        obj[12] = _weeknum2;
        obj[13] = _mounthname;
        obj[14] = _mounthdes;
        obj[15] = _monthitem1;
        obj[16] = _monthnum1;
        obj[17] = _monthitem2;
        obj[18] = _monthnum2;
        obj[19] = _version;
        return obj;
    }
}
