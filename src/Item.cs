/*
 * Holds one item definition row. It covers display data (name, picture, quality and description)
 * and the server class that decides what using the item does. It also covers prices and
 * currencies, stacking and durability limits, use flags and requirements, a trigger id with an int
 * array of parameters, cooldown, a batch limit, source text and an int-array address. The row
 * loads from an XML element or an ItemScript asset, and each path ends with a call to the base
 * Parse. It round-trips through a twenty-five-slot object array. Copy returns a shallow clone, so
 * the clone and the original share the two int arrays.
 */
using System.Xml;

public class Item : XmlObject
{
	//物品图片
	private string _picid;
	//物品品质 1白，2绿，3蓝，4紫，5橙
	private int _quality;
	//描述
	private string _description;
	//作用值
	private int _value;
	//物品服务器的类型 1增加体力，2活力，3奖杯，4钻石，5饥饿值，6口渴值
	//7能量，100@id（100表示物品表，同时对应id的物品数量加）
	//20 装备
	//30 精灵道具（角色 - 宝物）
	//31 精灵升星材料(改成267323以后 忽略)
	//32柯尼克图片
	//33 建筑(建筑道具军火库2625044等)
	//34 货币
	//35 特权
	//36 货币刷新（避免有人写错才留着）
	//39 学习技能用的道具
	//61 被动技能
	//73 小额币；74 大额币
	//75 金钻, 76 碧钻
	//80 精灵宝石镶嵌卡
	//81 秘银
	//87 服装
	//92 被动技能
	//56 称号
	//89 会员类道具
	//8 效果类道具
	//096 勋章每个刷新花费
	//097 军团背景消耗道具
	//098 个性签名消耗道具
	//99 体力+领取次数 的掠夺
	//505 强化概率储存道具
	//506 强化封装道具(用以之前的强化封装道具用)
	//195 技能点
	//135 随机募兵令(改成260074001了 )
	//200 四种技能技能书
	//126 魔导机器人
	private int _serverclass;
	//类型
	private int _classType;
	//子类别
	private int _subclass;
	//被招募后购买花费的类型0代表钻石，1代表军令，2代表禁卫军令，103代表工资
	private int _buytype;
	//购买花费的钱
	private int _buyprice;
	//购买货币类型，0钻石，1战备基金
	private int _currency;
	//回收价格，军工
	private int _sellprice;
	//同种物品堆叠上限
	private int _overlap;
	//物品耐久度
	private int _durable;
	//物品可否交易，0为不可以，1为可以
	private int _candeal;
	//物品可否使用，0为不可以，1为可以
	private int _canuse;
	//物品使用需求，参考游戏定义
	private int _requirement;
	//需求数量
	private int _reqnum;
	//物品使用触发器，参考游戏定义
	private int _triggerid;
	//触发器参数，含义由对应的触发器定义
	private int[] _triggerParam;
	//CD时间
	private int _cdTime;
	//批量使用数量上限，默认为0，为9999
	private int _batchuse;
	//来源
	private string _source;
	//物品的详细路径 0, 1,2对应策划表那边
	private int[] _moveaddress;
	public Item ()
	{
	}
	public override int id
	{
		get
		{
			return _id;
		}
	}
	/// <summary>
	/// Returns the base-class _name field, which both Parse overloads set.
	/// </summary>
	public override string name
	{
		get
		{
			return _name;
		}
	}
	public string picid
	{
		get
		{
			return _picid;
		}
	}
	public int quality
	{
		get
		{
			return _quality;
		}
	}
	public string description
	{
		get
		{
			return _description;
		}
	}
	public int value
	{
		get
		{
			return _value;
		}
	}
	public int serverclass
	{
		get
		{
			return _serverclass;
		}
	}
	public int classType
	{
		get
		{
			return _classType;
		}
	}
	public int subclass
	{
		get
		{
			return _subclass;
		}
	}
	public int buytype
	{
		get
		{
			return _buytype;
		}
	}
	public int buyprice
	{
		get
		{
			return _buyprice;
		}
	}
	public int currency
	{
		get
		{
			return _currency;
		}
	}
	public int sellprice
	{
		get
		{
			return _sellprice;
		}
	}
	public int overlap
	{
		get
		{
			return _overlap;
		}
	}
	public int durable
	{
		get
		{
			return _durable;
		}
	}
	public int candeal
	{
		get
		{
			return _candeal;
		}
	}
	public int canuse
	{
		get
		{
			return _canuse;
		}
	}
	public int requirement
	{
		get
		{
			return _requirement;
		}
	}
	public int reqnum
	{
		get
		{
			return _reqnum;
		}
	}
	public int triggerid
	{
		get
		{
			return _triggerid;
		}
	}
	/// <summary>
	/// Returns the stored array itself, not a copy. Writing into its elements changes this row,
	/// every clone of it, and any array CopyTo has produced.
	/// </summary>
	public int[] triggerParam
	{
		get
		{
			return _triggerParam;
		}
	}
	public int cdTime
	{
		get
		{
			return _cdTime;
		}
	}
	public int batchuse
	{
		get
		{
			return _batchuse;
		}
	}
	public string source
	{
		get
		{
			return _source;
		}
	}
	/// <summary>
	/// Shares its array in the same way as triggerParam.
	/// </summary>
	public int[] moveaddress
	{
		get
		{
			return _moveaddress;
		}
	}
	/// <summary>
	/// Every lookup is a child element found by name. A missing element keeps the field's current
	/// value, which is 0 or null on a new Item, so a row without triggerParam leaves that property
	/// null. int.Parse throws FormatException on empty or non-numeric text.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if (node.SelectSingleNode ("id") != null) {
			_id = int.Parse (node.SelectSingleNode ("id").InnerText);
		}
		if (node.SelectSingleNode("name")!=null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("picid")!=null)
		{
			_picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("quality")!=null)
		{
			_quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("description")!=null)
		{
			_description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("value")!=null)
		{
			_value = int.Parse(node.SelectSingleNode("value").InnerText);
		}
		if (node.SelectSingleNode("serverclass")!=null)
		{
			_serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
		}
		// The XML element class fills _classType, which is exposed as classType.
		if (node.SelectSingleNode("class")!=null)
		{
			_classType = int.Parse(node.SelectSingleNode("class").InnerText);
		}
		if (node.SelectSingleNode("subclass")!=null)
		{
			_subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
		}
		if (node.SelectSingleNode("buytype")!=null)
		{
			_buytype = int.Parse(node.SelectSingleNode("buytype").InnerText);
		}
		if (node.SelectSingleNode("buyprice")!=null)
		{
			_buyprice = int.Parse(node.SelectSingleNode("buyprice").InnerText);
		}
		if (node.SelectSingleNode("currency")!=null)
		{
			_currency = int.Parse(node.SelectSingleNode("currency").InnerText);
		}
		if (node.SelectSingleNode("sellprice")!=null)
		{
			_sellprice = int.Parse(node.SelectSingleNode("sellprice").InnerText);
		}
		if (node.SelectSingleNode("overlap")!=null)
		{
			_overlap = int.Parse(node.SelectSingleNode("overlap").InnerText);
		}
		if (node.SelectSingleNode("durable")!=null)
		{
			_durable = int.Parse(node.SelectSingleNode("durable").InnerText);
		}
		if (node.SelectSingleNode("candeal")!=null)
		{
			_candeal = int.Parse(node.SelectSingleNode("candeal").InnerText);
		}
		if (node.SelectSingleNode("canuse")!=null)
		{
			_canuse = int.Parse(node.SelectSingleNode("canuse").InnerText);
		}
		if (node.SelectSingleNode("requirement")!=null)
		{
			_requirement = int.Parse(node.SelectSingleNode("requirement").InnerText);
		}
		if (node.SelectSingleNode("reqnum")!=null)
		{
			_reqnum = int.Parse(node.SelectSingleNode("reqnum").InnerText);
		}
		if (node.SelectSingleNode("triggerid")!=null)
		{
			_triggerid = int.Parse(node.SelectSingleNode("triggerid").InnerText);
		}
		// The base ParseToIntArr turns the element text into the int array, and the text format it
		// accepts is decided there.
		if (node.SelectSingleNode("triggerParam")!=null)
		{
			_triggerParam = ParseToIntArr(node.SelectSingleNode("triggerParam").InnerText);
		}
		if (node.SelectSingleNode("cdTime")!=null)
		{
			_cdTime = int.Parse(node.SelectSingleNode("cdTime").InnerText);
		}
		if (node.SelectSingleNode("batchuse")!=null)
		{
			_batchuse = int.Parse(node.SelectSingleNode("batchuse").InnerText);
		}
		if (node.SelectSingleNode("source")!=null)
		{
			_source = node.SelectSingleNode("source").InnerText;
		}
		if (node.SelectSingleNode("moveaddress")!=null)
		{
			_moveaddress = ParseToIntArr(node.SelectSingleNode("moveaddress").InnerText);
		}
		base.Parse (node);
	}
	/// <summary>
	/// Throws InvalidCastException for any other asset type. The two arrays are taken from the
	/// asset by reference, so this item and the asset share them.
	/// </summary>
	public override void Parse (ScriptableBase node)
	{
		ItemScript temp= (ItemScript) node;
		_id = temp.id;
		_name = temp.name;
		_picid = temp.picid;
		_quality = temp.quality;
		_description = temp.description;
		_value = temp.value;
		_serverclass = temp.serverclass;
		_classType = temp.classType;
		_subclass = temp.subclass;
		_buytype = temp.buytype;
		_buyprice = temp.buyprice;
		_currency = temp.currency;
		_sellprice = temp.sellprice;
		_overlap = temp.overlap;
		_durable = temp.durable;
		_candeal = temp.candeal;
		_canuse = temp.canuse;
		_requirement = temp.requirement;
		_reqnum = temp.reqnum;
		_triggerid = temp.triggerid;
		_triggerParam = temp.triggerParam;
		_cdTime = temp.cdTime;
		_batchuse = temp.batchuse;
		_source = temp.source;
		_moveaddress = temp.moveaddress;
		base.Parse(node);
	}
	
	/// <summary>
	/// The two array fields print through their default ToString, which shows the array type name
	/// rather than the elements.
	/// </summary>
	public override string ToString ()
	{
		return	string.Format("Item:[,id={0},name={1},picid={2},quality={3},description={4},value={5},serverclass={6},class={7},subclass={8},buytype={9},buyprice={10},currency={11},sellprice={12},overlap={13},durable={14},candeal={15},canuse={16},requirement={17},reqnum={18},triggerid={19},triggerParam={20},cdTime={21},batchuse={22},source={23},moveaddress={24}]", new object[]{id, name, picid, quality, description, value, serverclass, classType, subclass, buytype, buyprice, currency, sellprice, overlap, durable, candeal, canuse, requirement, reqnum, triggerid, triggerParam, cdTime, batchuse, source, moveaddress});
	}

	//释放
	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return this.MemberwiseClone ();
	}
	/// <summary>
	/// Expects CopyTo's layout of 25 slots. Slots 20 and 24 must hold int arrays or null, the
	/// string slots must hold strings or null, and the rest must hold boxed ints. A failing cast
	/// throws after the earlier fields are already set. A null array returns with no change.
	/// </summary>
	public void CopyFrom (object[] obj)
	{
		if (obj == null) {
			return;
		}
		_id=(int)obj[0];
		_name=(string)obj[1];
		_picid=(string)obj[2];
		_quality=(int)obj[3];
		_description=(string)obj[4];
		_value=(int)obj[5];
		_serverclass=(int)obj[6];
		_classType=(int)obj[7];
		_subclass=(int)obj[8];
		_buytype=(int)obj[9];
		_buyprice=(int)obj[10];
		_currency=(int)obj[11];
		_sellprice=(int)obj[12];
		_overlap=(int)obj[13];
		_durable=(int)obj[14];
		_candeal=(int)obj[15];
		_canuse=(int)obj[16];
		_requirement=(int)obj[17];
		_reqnum=(int)obj[18];
		_triggerid=(int)obj[19];
		_triggerParam=(int[])obj[20];
		_cdTime=(int)obj[21];
		_batchuse=(int)obj[22];
		_source=(string)obj[23];
		_moveaddress=(int[])obj[24];

	}
	/// <summary>
	/// The array fields go into slots 20 and 24 by reference. For example, CopyTo on this item
	/// followed by CopyFrom on a second Item leaves both items pointing at one triggerParam array.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[25];
		obj[0] = _id;
		obj[1] = _name;
		obj[2] = _picid;
		obj[3] = _quality;
		obj[4] = _description;
		obj[5] = _value;
		obj[6] = _serverclass;
		obj[7] = _classType;
		obj[8] = _subclass;
		obj[9] = _buytype;
		obj[10] = _buyprice;
		obj[11] = _currency;
		obj[12] = _sellprice;
		obj[13] = _overlap;
		obj[14] = _durable;
		obj[15] = _candeal;
		obj[16] = _canuse;
		obj[17] = _requirement;
		obj[18] = _reqnum;
		obj[19] = _triggerid;
		obj[20] = _triggerParam;
		obj[21] = _cdTime;
		obj[22] = _batchuse;
		obj[23] = _source;
		obj[24] = _moveaddress;
		
		return obj;
	}
}
