/*
 * Holds one read-only record of twenty-four values: ids, texts, an int array from aiweapons, three
 * numbered clearance/data pairs, three numbered item/num pairs, experience, music and mapweapons.
 * It is filled either from an XML element or from an AimapScript asset, and the base Parse then
 * receives the same source. CopyTo and CopyFrom move all values through a 24-slot object array in
 * one fixed order, which is also the placeholder order of ToString. Copy makes a shallow clone.
 */
using System.Xml;
using UnityEngine;

public class Aimap:XmlObject
{
	public override int id{get{ return _id;}}
    //章节
    private string _chaptername;
    public string chaptername{get{ return _chaptername;}}

	public override string name{get{ return _name;}}

	//关卡介绍
	private string _des;
	public string des{get{ return _des;}}

	//【多页签】可选武器
	private int[] _aiweapons;
	/// <summary>
	/// The array reference is returned directly, so a caller that writes into it changes this
	/// record and every clone or CopyTo array that shares the same reference.
	/// </summary>
	public int[] aiweapons{get{ return _aiweapons;}}

	//地图编号
	private int _mapid;
	public int mapid{get{ return _mapid;}}

	//游戏模式
	private int _modes;
	public int modes{get{ return _modes;}}

	//游戏时长
	private int _roundtime;
	public int roundtime{get{ return _roundtime;}}

	//玩家数量
	private int _player;
	public int player{get{ return _player;}}

	//难度等级
	private int _clearance1;
	/// <summary>
	/// Fields with the same suffix 1, 2 or 3 are declared, parsed and copied side by side:
	/// clearance with data, and item with num.
	/// </summary>
	public int clearance1{get{ return _clearance1;}}

	//评级数值
	private int _data1;
	public int data1{get{ return _data1;}}

	//难度等级
	private int _clearance2;
	public int clearance2{get{ return _clearance2;}}

	//评级数值
	private int _data2;
	public int data2{get{ return _data2;}}

	//难度等级
	private int _clearance3;
	public int clearance3{get{ return _clearance3;}}

	//评级数值
	private int _data3;
	public int data3{get{ return _data3;}}

	//奖励道具
	private int _item1;
	public int item1{get{ return _item1;}}

	//奖励数量
	private int _num1;
	public int num1{get{ return _num1;}}

	//奖励道具
	private int _item2;
	public int item2{get{ return _item2;}}

	//奖励数量
	private int _num2;
	public int num2{get{ return _num2;}}

	//奖励道具
	private int _item3;
	public int item3{get{ return _item3;}}

	//奖励数量
	private int _num3;
	public int num3{get{ return _num3;}}

	//经验值
	private int _exp;
	public int exp{get{ return _exp;}}

	//音乐
	private string _music;
	public string music{get{ return _music;}}

    //【多页签】武器
    private int _mapweapons;
    public int mapweapons { get { return _mapweapons; } }

    public Aimap()
    {

    }

	/// <summary>
	/// Missing elements leave their fields unchanged. Integer elements go through int.Parse, which
	/// throws on empty or non-numeric text. The strings are taken as raw InnerText, so an empty des
	/// element gives an empty string, not null.
	/// </summary>
	public override void Parse( XmlNode node )
	{
		if(node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
        if (node.SelectSingleNode("chaptername") != null)
        {
            _chaptername = node.SelectSingleNode("chaptername").InnerText;
        }
        if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("des") != null)
		{
			_des = node.SelectSingleNode("des").InnerText;
		}
		if(node.SelectSingleNode("aiweapons") != null)
		{
			// Only this element is turned into an array. mapweapons below is read with int.Parse,
			// so its text must be one whole number, such as "3".
			_aiweapons = ParseToIntArr(node.SelectSingleNode("aiweapons").InnerText);
		}
		if(node.SelectSingleNode("mapid") != null)
		{
			_mapid = int.Parse(node.SelectSingleNode("mapid").InnerText);
		}
		if(node.SelectSingleNode("modes") != null)
		{
			_modes = int.Parse(node.SelectSingleNode("modes").InnerText);
		}
		if(node.SelectSingleNode("roundtime") != null)
		{
			_roundtime = int.Parse(node.SelectSingleNode("roundtime").InnerText);
		}
		if(node.SelectSingleNode("player") != null)
		{
			_player = int.Parse(node.SelectSingleNode("player").InnerText);
		}
		if(node.SelectSingleNode("clearance1") != null)
		{
			_clearance1 = int.Parse(node.SelectSingleNode("clearance1").InnerText);
		}
		if(node.SelectSingleNode("data1") != null)
		{
			_data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		}
		if(node.SelectSingleNode("clearance2") != null)
		{
			_clearance2 = int.Parse(node.SelectSingleNode("clearance2").InnerText);
		}
		if(node.SelectSingleNode("data2") != null)
		{
			_data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
		}
		if(node.SelectSingleNode("clearance3") != null)
		{
			_clearance3 = int.Parse(node.SelectSingleNode("clearance3").InnerText);
		}
		if(node.SelectSingleNode("data3") != null)
		{
			_data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
		}
		if(node.SelectSingleNode("item1") != null)
		{
			_item1 = int.Parse(node.SelectSingleNode("item1").InnerText);
		}
		if(node.SelectSingleNode("num1") != null)
		{
			_num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
		}
		if(node.SelectSingleNode("item2") != null)
		{
			_item2 = int.Parse(node.SelectSingleNode("item2").InnerText);
		}
		if(node.SelectSingleNode("num2") != null)
		{
			_num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
		}
		if(node.SelectSingleNode("item3") != null)
		{
			_item3 = int.Parse(node.SelectSingleNode("item3").InnerText);
		}
		if(node.SelectSingleNode("num3") != null)
		{
			_num3 = int.Parse(node.SelectSingleNode("num3").InnerText);
		}
		if(node.SelectSingleNode("exp") != null)
		{
			_exp = int.Parse(node.SelectSingleNode("exp").InnerText);
		}
		if(node.SelectSingleNode("music") != null)
		{
			_music = node.SelectSingleNode("music").InnerText;
		}
		if(node.SelectSingleNode("mapweapons") != null)
		{
			_mapweapons = int.Parse(node.SelectSingleNode("mapweapons").InnerText);
		}
        base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast throws InvalidCastException if node is another ScriptableBase subtype. A null
		// node passes the cast and then fails on the first field read.
		AimapScript scriptObj = (AimapScript)node;
		_id = scriptObj.id;
        _chaptername = scriptObj.chaptername;
		_name = scriptObj.name;
		_des = scriptObj.des;
		_aiweapons = scriptObj.aiweapons;
		_mapid = scriptObj.mapid;
		_modes = scriptObj.modes;
		_roundtime = scriptObj.roundtime;
		_player = scriptObj.player;
		_clearance1 = scriptObj.clearance1;
		_data1 = scriptObj.data1;
		_clearance2 = scriptObj.clearance2;
		_data2 = scriptObj.data2;
		_clearance3 = scriptObj.clearance3;
		_data3 = scriptObj.data3;
		_item1 = scriptObj.item1;
		_num1 = scriptObj.num1;
		_item2 = scriptObj.item2;
		_num2 = scriptObj.num2;
		_item3 = scriptObj.item3;
		_num3 = scriptObj.num3;
		_exp = scriptObj.exp;
		_music = scriptObj.music;
		_mapweapons = scriptObj.mapweapons;
        base.Parse(node);
	}

	public override string ToString()
	{
		// Placeholder {4} prints the aiweapons array through its default ToString, which gives the
		// type name System.Int32[] rather than the elements.
		return string.Format("Aimap:[,id={0},chaptername={1},name={2},des={3},aiweapons={4},mapid={5},modes={6},roundtime={7},player={8},clearance1={9},data1={10},clearance2={11},data2={12},clearance3={13},data3={14},item1={15},num1={16},item2={17},num2={18},item3={19},num3={20},exp={21},music={22},mapweapons={23}]",id,chaptername,name,des,aiweapons,mapid,modes,roundtime,player,clearance1,data1,clearance2,data2,clearance3,data3,item1,num1,item2,num2,item3,num3,exp,music,mapweapons);
	}

    public override void Clear()
	{

	}
    public override object Copy()
    {
        // MemberwiseClone copies the array reference, not the elements, so the clone shares the
        // aiweapons array with this object. The other fields are ints or strings.
        return MemberwiseClone();
    }
    /// <summary>
    /// Reads 24 slots in CopyTo order, for example obj[4] for aiweapons, obj[9] and obj[10] for
    /// clearance1 and data1, and obj[17] and obj[18] for item2 and num2. A null array is ignored.
    /// An array shorter than 24 throws IndexOutOfRangeException after earlier fields have been
    /// overwritten. An int slot holding null or another numeric type makes the unboxing cast throw.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
            return;
        _id = (int)obj[0];
        _chaptername = (string)obj[1];
        _name = (string)obj[2];
        _des = (string)obj[3];
        _aiweapons = (int[])obj[4];
        _mapid = (int)obj[5];
        _modes = (int)obj[6];
        _roundtime = (int)obj[7];
        _player = (int)obj[8];
        _clearance1 = (int)obj[9];
        _data1 = (int)obj[10];
        _clearance2 = (int)obj[11];
        _data2 = (int)obj[12];
        _clearance3 = (int)obj[13];
        _data3 = (int)obj[14];
        _item1 = (int)obj[15];
        _num1 = (int)obj[16];
        _item2 = (int)obj[17];
        _num2 = (int)obj[18];
        _item3 = (int)obj[19];
        _num3 = (int)obj[20];
        _exp = (int)obj[21];
        _music = (string)obj[22];
        _mapweapons = (int)obj[23];
    }
    public object[] CopyTo()
    {
        // The slot order here must stay identical to CopyFrom, so a new field needs the same index
        // in both and a larger length than 24.
        object[] myobj = new object[24];
        myobj[0] = _id;
        myobj[1] = _chaptername;
        myobj[2] = _name;
        myobj[3] = _des;
        myobj[4] = _aiweapons;
        myobj[5] = _mapid;
        myobj[6] = _modes;
        myobj[7] = _roundtime;
        myobj[8] = _player;
        myobj[9] = _clearance1;
        myobj[10] = _data1;
        myobj[11] = _clearance2;
        myobj[12] = _data2;
        myobj[13] = _clearance3;
        myobj[14] = _data3;
        myobj[15] = _item1;
        myobj[16] = _num1;
        myobj[17] = _item2;
        myobj[18] = _num2;
        myobj[19] = _item3;
        myobj[20] = _num3;
        myobj[21] = _exp;
        myobj[22] = _music;
        myobj[23] = _mapweapons;
        return myobj;
    }
}
