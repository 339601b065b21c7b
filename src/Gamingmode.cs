/*
 * Holds one row of a game-mode table and exposes its columns through get-only properties. The row
 * can be filled in three ways. Parse(XmlNode) reads named child elements. Parse(ScriptableBase)
 * copies from a GamingmodeScript asset. CopyFrom unpacks a 55-slot object array in the layout that
 * CopyTo writes. Both Parse overloads set this class's fields before calling base.Parse with the
 * same input. Copy makes a shallow clone. ToString prints every column in the same order as the
 * CopyTo slots.
 */
using UnityEngine;
using System.Xml;
//游戏模式
public class Gamingmode : XmlObject
{
	/// <summary>
	/// _des and _rule are the only text columns declared here. The other scalars are ints, and
	/// _doubles is the only array. On a new instance each field starts at 0 or null and keeps that
	/// value until a Parse overload or CopyFrom writes it.
	/// </summary>
	private string _des;
	private string _rule;
	private int _type;
	private int _teamtype;
	private int _teamnum;
	private int _teampeople;
	private int _minpeoplenum;
	private int _maxpeoplenum;
	private int _modesid;
	private int _level;
	private int _dan;
	private int _pmlevel;
	private int _cost;
	private int _service;
	private int _item;
	private int _num;
	private int _channel;
	private int _channelno;
	private int _Buyinitial;
	private int _initial;
	private int _more;
	private int _gamenum;
	/// <summary>
	/// Filled from the XML element named double, not doubles. It stays null when that element is
	/// absent. Because it is an array reference, Copy, CopyTo and the script path can all leave
	/// several objects pointing at the same array.
	/// </summary>
	private int[] _doubles;
	/// <summary>
	/// The thirty fields from _game1 to _gamepurchase10 form ten triplets of game, gamekill and
	/// gamepurchase for N = 1 to 10. Triplet N occupies CopyTo slots 25 + 3 × (N − 1) through 27 +
	/// 3 × (N − 1). For N = 4 that is slots 34, 35 and 36.
	/// </summary>
	private int _game1;
	private int _gamekill1;
	private int _gamepurchase1;
	private int _game2;
	private int _gamekill2;
	private int _gamepurchase2;
	private int _game3;
	private int _gamekill3;
	private int _gamepurchase3;
	private int _game4;
	private int _gamekill4;
	private int _gamepurchase4;
	private int _game5;
	private int _gamekill5;
	private int _gamepurchase5;
	private int _game6;
	private int _gamekill6;
	private int _gamepurchase6;
	private int _game7;
	private int _gamekill7;
	private int _gamepurchase7;
	private int _game8;
	private int _gamekill8;
	private int _gamepurchase8;
	private int _game9;
	private int _gamekill9;
	private int _gamepurchase9;
	private int _game10;
	private int _gamekill10;
	private int _gamepurchase10;

	/// <summary>
	/// Sets nothing. Fields are populated only by a Parse overload or by CopyFrom.
	/// </summary>
	public Gamingmode()
	{
	}

	/// <summary>
	/// 数据字段:ID
	/// </summary>
	public override int id
	{
		// _id is not declared in this class, so it comes from XmlObject. Both Parse overloads and
		// CopyFrom write it.
		get { return _id; }
	}

	/// <summary>
	/// 数据字段:名称
	/// </summary>
	public override string name
	{
		// _name is likewise inherited. It is written by both Parse overloads and CopyFrom, and it
		// sits at slot 1 of the CopyTo array.
		get { return _name; }
	}

	/// <summary>
	/// 数据字段:描述
	/// </summary>
	public string des
	{
		get { return _des; }
	}

	/// <summary>
	/// 数据字段:规则
	/// </summary>
	public string rule
	{
		get { return _rule; }
	}

	/// <summary>
	/// 数据字段:模式类型
	/// </summary>
	public int type
	{
		get { return _type; }
	}

	/// <summary>
	/// 数据字段:队伍类型
	/// </summary>
	public int teamtype
	{
		get { return _teamtype; }
	}

	/// <summary>
	/// 数据字段:队伍数量
	/// </summary>
	public int teamnum
	{
		get { return _teamnum; }
	}

	/// <summary>
	/// 数据字段:每队人数
	/// </summary>
	public int teampeople
	{
		get { return _teampeople; }
	}

	/// <summary>
	/// 数据字段:最小人数
	/// </summary>
	public int minpeoplenum
	{
		get { return _minpeoplenum; }
	}

	/// <summary>
	/// 数据字段:最大人数
	/// </summary>
	public int maxpeoplenum
	{
		get { return _maxpeoplenum; }
	}

	/// <summary>
	/// 数据字段:规则套装
	/// </summary>
	public int modesid
	{
		get { return _modesid; }
	}

	/// <summary>
	/// 数据字段:玩家等级
	/// </summary>
	public int level
	{
		get { return _level; }
	}

	/// <summary>
	/// 数据字段:等级段位
	/// </summary>
	public int dan
	{
		get { return _dan; }
	}

	/// <summary>
	/// 数据字段:代练等级
	/// </summary>
	public int pmlevel
	{
		get { return _pmlevel; }
	}

	/// <summary>
	/// 数据字段:匹配消耗
	/// </summary>
	public int cost
	{
		get { return _cost; }
	}

	/// <summary>
	/// 数据字段:所需服务
	/// </summary>
	public int service
	{
		get { return _service; }
	}

	/// <summary>
	/// 数据字段:所需道具
	/// </summary>
	public int item
	{
		get { return _item; }
	}

	/// <summary>
	/// 数据字段:数量
	/// </summary>
	public int num
	{
		get { return _num; }
	}

	/// <summary>
	/// 数据字段:渠道
	/// </summary>
	public int channel
	{
		get { return _channel; }
	}

	/// <summary>
	/// 数据字段:渠道号
	/// </summary>
	public int channelno
	{
		get { return _channelno; }
	}

	/// <summary>
	/// 数据字段:购买初始分阶段
	/// </summary>
	public int Buyinitial
	{
		get { return _Buyinitial; }
	}

	/// <summary>
	/// 数据字段:初始分阶段
	/// </summary>
	public int initial
	{
		get { return _initial; }
	}

	/// <summary>
	/// 数据字段:额外分阶段
	/// </summary>
	public int more
	{
		get { return _more; }
	}

	/// <summary>
	/// 数据字段:单局双倍次数
	/// </summary>
	public int gamenum
	{
		get { return _gamenum; }
	}

	/// <summary>
	/// 数据字段:双倍系数
	/// </summary>
	public int[] doubles
	{
		// Returns the stored array itself, not a copy. A caller that writes into its elements
		// changes what this object reports, and what any clone made by Copy reports.
		get { return _doubles; }
	}

	/// <summary>
	/// 数据字段:1段位
	/// </summary>
	public int game1
	{
		// Triplet 1 maps to CopyTo slots 25, 26 and 27, and to ToString placeholders {25} to {27}.
		get { return _game1; }
	}

	/// <summary>
	/// 数据字段:击杀系数1
	/// </summary>
	public int gamekill1
	{
		get { return _gamekill1; }
	}

	/// <summary>
	/// 数据字段:购买系数1
	/// </summary>
	public int gamepurchase1
	{
		get { return _gamepurchase1; }
	}

	/// <summary>
	/// 数据字段:2段位
	/// </summary>
	public int game2
	{
		get { return _game2; }
	}

	/// <summary>
	/// 数据字段:击杀系数2
	/// </summary>
	public int gamekill2
	{
		get { return _gamekill2; }
	}

	/// <summary>
	/// 数据字段:购买系数2
	/// </summary>
	public int gamepurchase2
	{
		get { return _gamepurchase2; }
	}

	/// <summary>
	/// 数据字段:3段位
	/// </summary>
	public int game3
	{
		get { return _game3; }
	}

	/// <summary>
	/// 数据字段:击杀系数3
	/// </summary>
	public int gamekill3
	{
		get { return _gamekill3; }
	}

	/// <summary>
	/// 数据字段:购买系数3
	/// </summary>
	public int gamepurchase3
	{
		get { return _gamepurchase3; }
	}

	/// <summary>
	/// 数据字段:4段位
	/// </summary>
	public int game4
	{
		get { return _game4; }
	}

	/// <summary>
	/// 数据字段:击杀系数4
	/// </summary>
	public int gamekill4
	{
		get { return _gamekill4; }
	}

	/// <summary>
	/// 数据字段:购买系数4
	/// </summary>
	public int gamepurchase4
	{
		get { return _gamepurchase4; }
	}

	/// <summary>
	/// 数据字段:5段位
	/// </summary>
	public int game5
	{
		get { return _game5; }
	}

	/// <summary>
	/// 数据字段:击杀系数5
	/// </summary>
	public int gamekill5
	{
		get { return _gamekill5; }
	}

	/// <summary>
	/// 数据字段:购买系数5
	/// </summary>
	public int gamepurchase5
	{
		get { return _gamepurchase5; }
	}

	/// <summary>
	/// 数据字段:6段位
	/// </summary>
	public int game6
	{
		get { return _game6; }
	}

	/// <summary>
	/// 数据字段:击杀系数6
	/// </summary>
	public int gamekill6
	{
		get { return _gamekill6; }
	}

	/// <summary>
	/// 数据字段:购买系数6
	/// </summary>
	public int gamepurchase6
	{
		get { return _gamepurchase6; }
	}

	/// <summary>
	/// 数据字段:7段位
	/// </summary>
	public int game7
	{
		get { return _game7; }
	}

	/// <summary>
	/// 数据字段:击杀系数7
	/// </summary>
	public int gamekill7
	{
		get { return _gamekill7; }
	}

	/// <summary>
	/// 数据字段:购买系数7
	/// </summary>
	public int gamepurchase7
	{
		get { return _gamepurchase7; }
	}

	/// <summary>
	/// 数据字段:8段位
	/// </summary>
	public int game8
	{
		get { return _game8; }
	}

	/// <summary>
	/// 数据字段:击杀系数8
	/// </summary>
	public int gamekill8
	{
		get { return _gamekill8; }
	}

	/// <summary>
	/// 数据字段:购买系数8
	/// </summary>
	public int gamepurchase8
	{
		get { return _gamepurchase8; }
	}

	/// <summary>
	/// 数据字段:9段位
	/// </summary>
	public int game9
	{
		get { return _game9; }
	}

	/// <summary>
	/// 数据字段:击杀系数9
	/// </summary>
	public int gamekill9
	{
		get { return _gamekill9; }
	}

	/// <summary>
	/// 数据字段:购买系数9
	/// </summary>
	public int gamepurchase9
	{
		get { return _gamepurchase9; }
	}

	/// <summary>
	/// 数据字段:10段位
	/// </summary>
	public int game10
	{
		get { return _game10; }
	}

	/// <summary>
	/// 数据字段:击杀系数10
	/// </summary>
	public int gamekill10
	{
		get { return _gamekill10; }
	}

	/// <summary>
	/// 数据字段:购买系数10
	/// </summary>
	public int gamepurchase10
	{
		get { return _gamepurchase10; }
	}

    /// <summary>
    /// 解析数据行
    /// </summary>
	public override void Parse(XmlNode node)
	{
		// Each column is looked up by child-element name. When the element is present, its
		// InnerText is converted. When it is absent, the field keeps its earlier value, so
		// reparsing a reused instance with a sparse row mixes old and new values. int.Parse throws
		// FormatException on non-numeric text and OverflowException outside the int range. Either
		// exception stops the method, leaving earlier fields written, later ones untouched and
		// base.Parse not called.
		if (node.SelectSingleNode("id") != null) {
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null) {
			// Text columns are stored exactly as read, so an empty element yields an empty string
			// rather than null.
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("des") != null) {
			_des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("rule") != null) {
			_rule = node.SelectSingleNode("rule").InnerText;
		}
		// From here to gamenum every column goes through int.Parse. For example, "3" becomes 3,
		// while "3.0" or "" throws FormatException.
		if (node.SelectSingleNode("type") != null) {
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("teamtype") != null) {
			_teamtype = int.Parse(node.SelectSingleNode("teamtype").InnerText);
		}
		if (node.SelectSingleNode("teamnum") != null) {
			_teamnum = int.Parse(node.SelectSingleNode("teamnum").InnerText);
		}
		if (node.SelectSingleNode("teampeople") != null) {
			_teampeople = int.Parse(node.SelectSingleNode("teampeople").InnerText);
		}
		if (node.SelectSingleNode("minpeoplenum") != null) {
			_minpeoplenum = int.Parse(node.SelectSingleNode("minpeoplenum").InnerText);
		}
		if (node.SelectSingleNode("maxpeoplenum") != null) {
			_maxpeoplenum = int.Parse(node.SelectSingleNode("maxpeoplenum").InnerText);
		}
		if (node.SelectSingleNode("modesid") != null) {
			_modesid = int.Parse(node.SelectSingleNode("modesid").InnerText);
		}
		if (node.SelectSingleNode("level") != null) {
			_level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if (node.SelectSingleNode("dan") != null) {
			_dan = int.Parse(node.SelectSingleNode("dan").InnerText);
		}
		if (node.SelectSingleNode("pmlevel") != null) {
			_pmlevel = int.Parse(node.SelectSingleNode("pmlevel").InnerText);
		}
		if (node.SelectSingleNode("cost") != null) {
			_cost = int.Parse(node.SelectSingleNode("cost").InnerText);
		}
		if (node.SelectSingleNode("service") != null) {
			_service = int.Parse(node.SelectSingleNode("service").InnerText);
		}
		if (node.SelectSingleNode("item") != null) {
			_item = int.Parse(node.SelectSingleNode("item").InnerText);
		}
		if (node.SelectSingleNode("num") != null) {
			_num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
		if (node.SelectSingleNode("channel") != null) {
			_channel = int.Parse(node.SelectSingleNode("channel").InnerText);
		}
		if (node.SelectSingleNode("channelno") != null) {
			_channelno = int.Parse(node.SelectSingleNode("channelno").InnerText);
		}
		if (node.SelectSingleNode("Buyinitial") != null) {
			_Buyinitial = int.Parse(node.SelectSingleNode("Buyinitial").InnerText);
		}
		if (node.SelectSingleNode("initial") != null) {
			_initial = int.Parse(node.SelectSingleNode("initial").InnerText);
		}
		if (node.SelectSingleNode("more") != null) {
			_more = int.Parse(node.SelectSingleNode("more").InnerText);
		}
		if (node.SelectSingleNode("gamenum") != null) {
			_gamenum = int.Parse(node.SelectSingleNode("gamenum").InnerText);
		}
		// ParseToIntArr is called unqualified and is not declared here, so it is inherited. Its
		// result replaces any array the field held before.
		if (node.SelectSingleNode("double") != null) {
			_doubles = ParseToIntArr(node.SelectSingleNode("double").InnerText);
		}
		// The ten triplets are read in order from 1 to 10. Each triplet column has its own
		// element, so a row may supply any subset, and the missing ones stay unchanged.
		if (node.SelectSingleNode("game1") != null) {
			_game1 = int.Parse(node.SelectSingleNode("game1").InnerText);
		}
		if (node.SelectSingleNode("gamekill1") != null) {
			_gamekill1 = int.Parse(node.SelectSingleNode("gamekill1").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase1") != null) {
			_gamepurchase1 = int.Parse(node.SelectSingleNode("gamepurchase1").InnerText);
		}
		if (node.SelectSingleNode("game2") != null) {
			_game2 = int.Parse(node.SelectSingleNode("game2").InnerText);
		}
		if (node.SelectSingleNode("gamekill2") != null) {
			_gamekill2 = int.Parse(node.SelectSingleNode("gamekill2").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase2") != null) {
			_gamepurchase2 = int.Parse(node.SelectSingleNode("gamepurchase2").InnerText);
		}
		if (node.SelectSingleNode("game3") != null) {
			_game3 = int.Parse(node.SelectSingleNode("game3").InnerText);
		}
		if (node.SelectSingleNode("gamekill3") != null) {
			_gamekill3 = int.Parse(node.SelectSingleNode("gamekill3").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase3") != null) {
			_gamepurchase3 = int.Parse(node.SelectSingleNode("gamepurchase3").InnerText);
		}
		if (node.SelectSingleNode("game4") != null) {
			_game4 = int.Parse(node.SelectSingleNode("game4").InnerText);
		}
		if (node.SelectSingleNode("gamekill4") != null) {
			_gamekill4 = int.Parse(node.SelectSingleNode("gamekill4").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase4") != null) {
			_gamepurchase4 = int.Parse(node.SelectSingleNode("gamepurchase4").InnerText);
		}
		if (node.SelectSingleNode("game5") != null) {
			_game5 = int.Parse(node.SelectSingleNode("game5").InnerText);
		}
		if (node.SelectSingleNode("gamekill5") != null) {
			_gamekill5 = int.Parse(node.SelectSingleNode("gamekill5").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase5") != null) {
			_gamepurchase5 = int.Parse(node.SelectSingleNode("gamepurchase5").InnerText);
		}
		if (node.SelectSingleNode("game6") != null) {
			_game6 = int.Parse(node.SelectSingleNode("game6").InnerText);
		}
		if (node.SelectSingleNode("gamekill6") != null) {
			_gamekill6 = int.Parse(node.SelectSingleNode("gamekill6").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase6") != null) {
			_gamepurchase6 = int.Parse(node.SelectSingleNode("gamepurchase6").InnerText);
		}
		if (node.SelectSingleNode("game7") != null) {
			_game7 = int.Parse(node.SelectSingleNode("game7").InnerText);
		}
		if (node.SelectSingleNode("gamekill7") != null) {
			_gamekill7 = int.Parse(node.SelectSingleNode("gamekill7").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase7") != null) {
			_gamepurchase7 = int.Parse(node.SelectSingleNode("gamepurchase7").InnerText);
		}
		if (node.SelectSingleNode("game8") != null) {
			_game8 = int.Parse(node.SelectSingleNode("game8").InnerText);
		}
		if (node.SelectSingleNode("gamekill8") != null) {
			_gamekill8 = int.Parse(node.SelectSingleNode("gamekill8").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase8") != null) {
			_gamepurchase8 = int.Parse(node.SelectSingleNode("gamepurchase8").InnerText);
		}
		if (node.SelectSingleNode("game9") != null) {
			_game9 = int.Parse(node.SelectSingleNode("game9").InnerText);
		}
		if (node.SelectSingleNode("gamekill9") != null) {
			_gamekill9 = int.Parse(node.SelectSingleNode("gamekill9").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase9") != null) {
			_gamepurchase9 = int.Parse(node.SelectSingleNode("gamepurchase9").InnerText);
		}
		if (node.SelectSingleNode("game10") != null) {
			_game10 = int.Parse(node.SelectSingleNode("game10").InnerText);
		}
		if (node.SelectSingleNode("gamekill10") != null) {
			_gamekill10 = int.Parse(node.SelectSingleNode("gamekill10").InnerText);
		}
		if (node.SelectSingleNode("gamepurchase10") != null) {
			_gamepurchase10 = int.Parse(node.SelectSingleNode("gamepurchase10").InnerText);
		}
		// Called only after every column of this class is set, and it receives the same node.
		base.Parse(node);
	}

    /// <summary>
    /// 解析数据行
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException when the asset is not a GamingmodeScript. A null
        // node casts to null, so the first read, obj.id, throws NullReferenceException. Unlike the
        // XML path, every field is overwritten unconditionally, even with 0 or null.
        GamingmodeScript obj = (GamingmodeScript)node;
		_id = obj.id;
		_name = obj.name;
		_des = obj.des;
		_rule = obj.rule;
		_type = obj.type;
		_teamtype = obj.teamtype;
		_teamnum = obj.teamnum;
		_teampeople = obj.teampeople;
		_minpeoplenum = obj.minpeoplenum;
		_maxpeoplenum = obj.maxpeoplenum;
		_modesid = obj.modesid;
		_level = obj.level;
		_dan = obj.dan;
		_pmlevel = obj.pmlevel;
		_cost = obj.cost;
		_service = obj.service;
		_item = obj.item;
		_num = obj.num;
		_channel = obj.channel;
		_channelno = obj.channelno;
		_Buyinitial = obj.Buyinitial;
		_initial = obj.initial;
		_more = obj.more;
		_gamenum = obj.gamenum;
		// Takes over the asset's array reference without copying it, so later edits to either
		// side's elements show up in both.
		_doubles = obj.doubles;
		// The triplets are copied in the same order as in the XML path and the CopyTo layout.
		_game1 = obj.game1;
		_gamekill1 = obj.gamekill1;
		_gamepurchase1 = obj.gamepurchase1;
		_game2 = obj.game2;
		_gamekill2 = obj.gamekill2;
		_gamepurchase2 = obj.gamepurchase2;
		_game3 = obj.game3;
		_gamekill3 = obj.gamekill3;
		_gamepurchase3 = obj.gamepurchase3;
		_game4 = obj.game4;
		_gamekill4 = obj.gamekill4;
		_gamepurchase4 = obj.gamepurchase4;
		_game5 = obj.game5;
		_gamekill5 = obj.gamekill5;
		_gamepurchase5 = obj.gamepurchase5;
		_game6 = obj.game6;
		_gamekill6 = obj.gamekill6;
		_gamepurchase6 = obj.gamepurchase6;
		_game7 = obj.game7;
		_gamekill7 = obj.gamekill7;
		_gamepurchase7 = obj.gamepurchase7;
		_game8 = obj.game8;
		_gamekill8 = obj.gamekill8;
		_gamepurchase8 = obj.gamepurchase8;
		_game9 = obj.game9;
		_gamekill9 = obj.gamekill9;
		_gamepurchase9 = obj.gamepurchase9;
		_game10 = obj.game10;
		_gamekill10 = obj.gamekill10;
		_gamepurchase10 = obj.gamepurchase10;
		// As in the XML path, base.Parse runs last, after all fields are assigned.
		base.Parse(node);
	}

    /// <summary>
    /// 调试信息
    /// </summary>
    public override string ToString()
    {
        // Placeholders {0} to {54} follow the CopyTo slot order, so placeholder k and slot k
        // always name the same column. doubles is passed as an int[] and formats as the array's
        // type name, not its elements.
        return string.Format("Gamingmode:[,id={0},name={1},des={2},rule={3},type={4},teamtype={5},teamnum={6},teampeople={7},minpeoplenum={8},maxpeoplenum={9},modesid={10},level={11},dan={12},pmlevel={13},cost={14},service={15},item={16},num={17},channel={18},channelno={19},Buyinitial={20},initial={21},more={22},gamenum={23},double={24},game1={25},gamekill1={26},gamepurchase1={27},game2={28},gamekill2={29},gamepurchase2={30},game3={31},gamekill3={32},gamepurchase3={33},game4={34},gamekill4={35},gamepurchase4={36},game5={37},gamekill5={38},gamepurchase5={39},game6={40},gamekill6={41},gamepurchase6={42},game7={43},gamekill7={44},gamepurchase7={45},game8={46},gamekill8={47},gamepurchase8={48},game9={49},gamekill9={50},gamepurchase9={51},game10={52},gamekill10={53},gamepurchase10={54}]", id, name, des, rule, type, teamtype, teamnum, teampeople, minpeoplenum, maxpeoplenum, modesid, level, dan, pmlevel, cost, service, item, num, channel, channelno, Buyinitial, initial, more, gamenum, doubles, game1, gamekill1, gamepurchase1, game2, gamekill2, gamepurchase2, game3, gamekill3, gamepurchase3, game4, gamekill4, gamepurchase4, game5, gamekill5, gamepurchase5, game6, gamekill6, gamepurchase6, game7, gamekill7, gamepurchase7, game8, gamekill8, gamepurchase8, game9, gamekill9, gamepurchase9, game10, gamekill10, gamepurchase10);
    }

    /// <summary>
    /// The body is empty, so calling Clear leaves every field as it was.
    /// </summary>
    public override void Clear ()
	{
	}

	public override object Copy ()
	{
		// MemberwiseClone copies each field value. The ints become independent in the clone, while
		// the strings and the doubles array remain shared references.
		return this.MemberwiseClone ();
	}
	
	/// <summary>
	/// 数据拷贝。防止对static对象的修改
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		// A null array returns at once and leaves every field unchanged. An array shorter than 55
		// slots throws IndexOutOfRangeException part-way, after the earlier fields have already
		// been overwritten.
		if ( obj == null )
			return;
		// Each slot must hold a boxed value of exactly the field's type, because an (int) unboxing
		// cast on a boxed long or short throws InvalidCastException. The layout matches CopyTo:
		// slots 0 to 3 are id, name, des and rule, 4 to 23 run from type to gamenum, 24 is
		// doubles, and 25 to 54 are the triplets.
		_id = (int)obj[0];
		_name = (string)obj[1];
		_des = (string)obj[2];
		_rule = (string)obj[3];
		_type = (int)obj[4];
		_teamtype = (int)obj[5];
		_teamnum = (int)obj[6];
		_teampeople = (int)obj[7];
		_minpeoplenum = (int)obj[8];
		_maxpeoplenum = (int)obj[9];
		_modesid = (int)obj[10];
		_level = (int)obj[11];
		_dan = (int)obj[12];
		_pmlevel = (int)obj[13];
		_cost = (int)obj[14];
		_service = (int)obj[15];
		_item = (int)obj[16];
		_num = (int)obj[17];
		_channel = (int)obj[18];
		_channelno = (int)obj[19];
		_Buyinitial = (int)obj[20];
		_initial = (int)obj[21];
		_more = (int)obj[22];
		_gamenum = (int)obj[23];
		// Keeps the caller's array reference, so later writes into that array change what doubles
		// returns.
		_doubles = (int[])obj[24];
		// Triplet reads follow 25 + 3 × (N − 1). For example, game2, gamekill2 and gamepurchase2
		// come from slots 28, 29 and 30.
		_game1 = (int)obj[25];
		_gamekill1 = (int)obj[26];
		_gamepurchase1 = (int)obj[27];
		_game2 = (int)obj[28];
		_gamekill2 = (int)obj[29];
		_gamepurchase2 = (int)obj[30];
		_game3 = (int)obj[31];
		_gamekill3 = (int)obj[32];
		_gamepurchase3 = (int)obj[33];
		_game4 = (int)obj[34];
		_gamekill4 = (int)obj[35];
		_gamepurchase4 = (int)obj[36];
		_game5 = (int)obj[37];
		_gamekill5 = (int)obj[38];
		_gamepurchase5 = (int)obj[39];
		_game6 = (int)obj[40];
		_gamekill6 = (int)obj[41];
		_gamepurchase6 = (int)obj[42];
		_game7 = (int)obj[43];
		_gamekill7 = (int)obj[44];
		_gamepurchase7 = (int)obj[45];
		_game8 = (int)obj[46];
		_gamekill8 = (int)obj[47];
		_gamepurchase8 = (int)obj[48];
		_game9 = (int)obj[49];
		_gamekill9 = (int)obj[50];
		_gamepurchase9 = (int)obj[51];
		// Triplet 10 takes the last three slots, 52 to 54, so index 54 is the highest that
		// CopyFrom reads.
		_game10 = (int)obj[52];
		_gamekill10 = (int)obj[53];
		_gamepurchase10 = (int)obj[54];
	}

	/// <summary>
	/// 数据返回拷贝。防止对static对象的修改
	/// </summary>
	public object[] CopyTo()
	{
		// Holds 25 columns in slots 0 to 24 plus 30 triplet columns in slots 25 to 54. Passing the
		// result to CopyFrom on another instance restores every field.
		object[] obj = new object[55];
		// Each int is boxed into a new object, so replacing a slot never reaches this instance.
		// Strings are immutable, so sharing their references is harmless.
		obj[0] = _id;
		obj[1] = _name;
		obj[2] = _des;
		obj[3] = _rule;
		obj[4] = _type;
		obj[5] = _teamtype;
		obj[6] = _teamnum;
		obj[7] = _teampeople;
		obj[8] = _minpeoplenum;
		obj[9] = _maxpeoplenum;
		obj[10] = _modesid;
		obj[11] = _level;
		obj[12] = _dan;
		obj[13] = _pmlevel;
		obj[14] = _cost;
		obj[15] = _service;
		obj[16] = _item;
		obj[17] = _num;
		obj[18] = _channel;
		obj[19] = _channelno;
		obj[20] = _Buyinitial;
		obj[21] = _initial;
		obj[22] = _more;
		obj[23] = _gamenum;
		// Stores the array reference itself, so writing into the elements of obj[24] alters this
		// object's doubles.
		obj[24] = _doubles;
		obj[25] = _game1;
		obj[26] = _gamekill1;
		obj[27] = _gamepurchase1;
		obj[28] = _game2;
		obj[29] = _gamekill2;
		obj[30] = _gamepurchase2;
		obj[31] = _game3;
		obj[32] = _gamekill3;
		obj[33] = _gamepurchase3;
		obj[34] = _game4;
		obj[35] = _gamekill4;
		obj[36] = _gamepurchase4;
		obj[37] = _game5;
		obj[38] = _gamekill5;
		obj[39] = _gamepurchase5;
		obj[40] = _game6;
		obj[41] = _gamekill6;
		obj[42] = _gamepurchase6;
		obj[43] = _game7;
		obj[44] = _gamekill7;
		obj[45] = _gamepurchase7;
		obj[46] = _game8;
		obj[47] = _gamekill8;
		obj[48] = _gamepurchase8;
		obj[49] = _game9;
		obj[50] = _gamekill9;
		obj[51] = _gamepurchase9;
		obj[52] = _game10;
		obj[53] = _gamekill10;
		obj[54] = _gamepurchase10;
		return obj;
	}
}
