/*
 * Holds one read-only record of eighteen values: a serial, ids, texts, a start moment split into
 * separate year, month, day, hour, minute and seconds fields, and a duration. Parse(XmlNode) and
 * Parse(ScriptableBase) are two alternative loaders. Both set the same fields and then call the
 * base Parse with their source. CopyTo and CopyFrom round-trip the fields through an 18-slot
 * object array, and Copy returns a shallow clone.
 */
using System.Xml;
using UnityEngine;

public class Activity:XmlObject
{
	//序号
	private int _serial;
	public int serial{get{ return _serial;}}

	//活动编号
	private int _activityid;
	public int activityid{get{ return _activityid;}}

	//标签页编号
	private int _groupid;
	public int groupid{get{ return _groupid;}}

	//活动图标
	private string _icon;
	public string icon{get{ return _icon;}}

	//活动标题
	private string _title;
	public string title{get{ return _title;}}

	//周期
	private int _periodic;
	public int periodic{get{ return _periodic;}}

	//周期的参数
	private int _parameter;
	public int parameter{get{ return _parameter;}}

	//开始时间年
	private int _year;
	public int year{get{ return _year;}}

	//月
	private int _month;
	public int month{get{ return _month;}}

	//日
	private int _day;
	public int day{get{ return _day;}}

	//时
	private int _hour;
	public int hour{get{ return _hour;}}

	//分
	private int _minute;
	public int minute{get{ return _minute;}}

	//秒
	private int _seconds;
	public int seconds{get{ return _seconds;}}

	//持续时间秒
	private int _duration;
	public int duration{get{ return _duration;}}

	//标题栏图标
	private string _titleicon;
	public string titleicon{get{ return _titleicon;}}

	//按钮样式
	private int _button;
	public int button{get{ return _button;}}

	//子标题
	private string _title1;
	public string title1{get{ return _title1;}}

	//描述
	private string _des;
	public string des{get{ return _des;}}

    public Activity()
    {

    }

	/// <summary>
	/// Each element is looked up twice, once for the null test and once to read it. A missing
	/// element leaves its field unchanged. An integer element whose text is empty or not a whole
	/// number, such as "12.5", makes int.Parse throw and stops parsing, leaving the fields before
	/// it already set.
	/// </summary>
	public override void Parse( XmlNode node )
	{
		if(node.SelectSingleNode("serial") != null)
		{
			_serial = int.Parse(node.SelectSingleNode("serial").InnerText);
		}
		if(node.SelectSingleNode("activityid") != null)
		{
			_activityid = int.Parse(node.SelectSingleNode("activityid").InnerText);
		}
		if(node.SelectSingleNode("groupid") != null)
		{
			_groupid = int.Parse(node.SelectSingleNode("groupid").InnerText);
		}
		if(node.SelectSingleNode("icon") != null)
		{
			_icon = node.SelectSingleNode("icon").InnerText;
		}
		if(node.SelectSingleNode("title") != null)
		{
			_title = node.SelectSingleNode("title").InnerText;
		}
		if(node.SelectSingleNode("periodic") != null)
		{
			_periodic = int.Parse(node.SelectSingleNode("periodic").InnerText);
		}
		if(node.SelectSingleNode("parameter") != null)
		{
			_parameter = int.Parse(node.SelectSingleNode("parameter").InnerText);
		}
		if(node.SelectSingleNode("year") != null)
		{
			_year = int.Parse(node.SelectSingleNode("year").InnerText);
		}
		if(node.SelectSingleNode("month") != null)
		{
			_month = int.Parse(node.SelectSingleNode("month").InnerText);
		}
		if(node.SelectSingleNode("day") != null)
		{
			_day = int.Parse(node.SelectSingleNode("day").InnerText);
		}
		if(node.SelectSingleNode("hour") != null)
		{
			_hour = int.Parse(node.SelectSingleNode("hour").InnerText);
		}
		if(node.SelectSingleNode("minute") != null)
		{
			_minute = int.Parse(node.SelectSingleNode("minute").InnerText);
		}
		if(node.SelectSingleNode("seconds") != null)
		{
			_seconds = int.Parse(node.SelectSingleNode("seconds").InnerText);
		}
		if(node.SelectSingleNode("duration") != null)
		{
			_duration = int.Parse(node.SelectSingleNode("duration").InnerText);
		}
		if(node.SelectSingleNode("titleicon") != null)
		{
			_titleicon = node.SelectSingleNode("titleicon").InnerText;
		}
		if(node.SelectSingleNode("button") != null)
		{
			_button = int.Parse(node.SelectSingleNode("button").InnerText);
		}
		if(node.SelectSingleNode("title1") != null)
		{
			_title1 = node.SelectSingleNode("title1").InnerText;
		}
		if(node.SelectSingleNode("des") != null)
		{
			_des = node.SelectSingleNode("des").InnerText;
		}
        // Base parsing is reached only when none of the int.Parse calls above threw.
        base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast throws InvalidCastException if node is another ScriptableBase subtype. A null
		// node passes the cast and then fails on the first field read.
		ActivityScript scriptObj = (ActivityScript)node;
		_serial = scriptObj.serial;
		_activityid = scriptObj.activityid;
		_groupid = scriptObj.groupid;
		_icon = scriptObj.icon;
		_title = scriptObj.title;
		_periodic = scriptObj.periodic;
		_parameter = scriptObj.parameter;
		_year = scriptObj.year;
		_month = scriptObj.month;
		_day = scriptObj.day;
		_hour = scriptObj.hour;
		_minute = scriptObj.minute;
		_seconds = scriptObj.seconds;
		_duration = scriptObj.duration;
		_titleicon = scriptObj.titleicon;
		_button = scriptObj.button;
		_title1 = scriptObj.title1;
		_des = scriptObj.des;
        base.Parse(node);
	}

	public override string ToString()
	{
		// The placeholder order matches the CopyTo slot order, so both {13} and slot 13 are
		// duration.
		return string.Format("Activity:[,serial={0},activityid={1},groupid={2},icon={3},title={4},periodic={5},parameter={6},year={7},month={8},day={9},hour={10},minute={11},seconds={12},duration={13},titleicon={14},button={15},title1={16},des={17}]",serial,activityid,groupid,icon,title,periodic,parameter,year,month,day,hour,minute,seconds,duration,titleicon,button,title1,des);
	}

    public override void Clear()
	{

	}
    /// <summary>
    /// The fields declared here are all ints or strings, so the shallow clone holds no array or
    /// other mutable member in common with this object.
    /// </summary>
    public override object Copy()
    {
        return MemberwiseClone();
    }
    /// <summary>
    /// Reads slots 0 to 17 in CopyTo order; for example, obj[7] to obj[12] give year through
    /// seconds and obj[13] gives the duration. A null array is ignored. A shorter array throws
    /// IndexOutOfRangeException partway, after earlier fields were already overwritten. A null or
    /// non-int value in an int slot makes the unboxing cast throw.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
            return;
        _serial = (int)obj[0];
        _activityid = (int)obj[1];
        _groupid = (int)obj[2];
        _icon = (string)obj[3];
        _title = (string)obj[4];
        _periodic = (int)obj[5];
        _parameter = (int)obj[6];
        _year = (int)obj[7];
        _month = (int)obj[8];
        _day = (int)obj[9];
        _hour = (int)obj[10];
        _minute = (int)obj[11];
        _seconds = (int)obj[12];
        _duration = (int)obj[13];
        _titleicon = (string)obj[14];
        _button = (int)obj[15];
        _title1 = (string)obj[16];
        _des = (string)obj[17];
    }
    public object[] CopyTo()
    {
        // The integers are boxed into the slots, and the array can be passed straight back to
        // CopyFrom to restore the same values.
        object[] myobj = new object[18];
        myobj[0] = _serial;
        myobj[1] = _activityid;
        myobj[2] = _groupid;
        myobj[3] = _icon;
        myobj[4] = _title;
        myobj[5] = _periodic;
        myobj[6] = _parameter;
        myobj[7] = _year;
        myobj[8] = _month;
        myobj[9] = _day;
        myobj[10] = _hour;
        myobj[11] = _minute;
        myobj[12] = _seconds;
        myobj[13] = _duration;
        myobj[14] = _titleicon;
        myobj[15] = _button;
        myobj[16] = _title1;
        myobj[17] = _des;
        return myobj;
    }
}
