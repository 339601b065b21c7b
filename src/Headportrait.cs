/*
 * Holds one avatar item row: its picture, classification, server class, a behavior with three int
 * parameters, a switch flag and purchase terms (buy type, pay type, price and amount). It is
 * filled from an XML element or a HeadportraitScript asset and round-trips through a sixteen-slot
 * object array. Both Parse paths end by passing the source to the base Parse.
 */
using System.Xml;

public class Headportrait : XmlObject
{
	//头像图片
	private string _picid;
	//类型
	private int _classType;
	//子类别
	private int _subclass;
	//位置
	private int _position;
	//物品服务器的类型 
	private int _serverclass;
	//物品可作用类型
	private int _behavior;
	//物品可作用类型的参数
	private int _data1;
	//物品可作用类型的参数
	private int _data2;
	//物品可作用类型的参数
	private int _data3;
	//是否是开关类型的物品
	private int _isswitch;
	//购买类型
	private int _type;
	//购买需要的支付方式
	private int _paytype;
	//购买的价格
	private int _value;
	//购买获得的数量
	private int _num;
	public Headportrait ()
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
	public int position
	{
		get
		{
			return _position;
		}
	}
	public int serverclass
	{
		get
		{
			return _serverclass;
		}
	}
	public int behavior
	{
		get
		{
			return _behavior;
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
	public int isswitch
	{
		get
		{
			return _isswitch;
		}
	}
	public int type
	{
		get
		{
			return _type;
		}
	}
	public int paytype
	{
		get
		{
			return _paytype;
		}
	}
	public int value
	{
		get
		{
			return _value;
		}
	}
	public int num
	{
		get
		{
			return _num;
		}
	}
	/// <summary>
	/// A missing element leaves its field at its previous value, which is zero or null on a new
	/// object. Numeric text goes through int.Parse, which throws FormatException on empty or
	/// non-numeric content.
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
		// The XML element is named class; it fills _classType, which is exposed as classType.
		if (node.SelectSingleNode("class")!=null)
		{
			_classType = int.Parse(node.SelectSingleNode("class").InnerText);
		}
		if (node.SelectSingleNode("subclass")!=null)
		{
			_subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
		}
		if (node.SelectSingleNode("position")!=null)
		{
			_position = int.Parse(node.SelectSingleNode("position").InnerText);
		}
		if (node.SelectSingleNode("serverclass")!=null)
		{
			_serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
		}
		if (node.SelectSingleNode("behavior")!=null)
		{
			_behavior = int.Parse(node.SelectSingleNode("behavior").InnerText);
		}
		if (node.SelectSingleNode("data1")!=null)
		{
			_data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		}
		if (node.SelectSingleNode("data2")!=null)
		{
			_data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
		}
		if (node.SelectSingleNode("data3")!=null)
		{
			_data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
		}
		// The XML element switch fills _isswitch, which is exposed as isswitch.
		if (node.SelectSingleNode("switch")!=null)
		{
			_isswitch = int.Parse(node.SelectSingleNode("switch").InnerText);
		}
		if (node.SelectSingleNode("type")!=null)
		{
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("paytype")!=null)
		{
			_paytype = int.Parse(node.SelectSingleNode("paytype").InnerText);
		}
		if (node.SelectSingleNode("value")!=null)
		{
			_value = int.Parse(node.SelectSingleNode("value").InnerText);
		}
		if (node.SelectSingleNode("num")!=null)
		{
			_num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
		base.Parse (node);
	}
	/// <summary>
	/// Throws InvalidCastException for any asset that is not a HeadportraitScript. All sixteen
	/// fields are overwritten, so no value survives from an earlier parse.
	/// </summary>
	public override void Parse (ScriptableBase node)
	{
		HeadportraitScript temp= (HeadportraitScript) node;
		_id = temp.id;
		_name = temp.name;
		_picid = temp.picid;
		_classType = temp.classType;
		_subclass = temp.subclass;
		_position = temp.position;
		_serverclass = temp.serverclass;
		_behavior = temp.behavior;
		_data1 = temp.data1;
		_data2 = temp.data2;
		_data3 = temp.data3;
		_isswitch = temp.isswitch;
		_type = temp.type;
		_paytype = temp.paytype;
		_value = temp.value;
		_num = temp.num;
		base.Parse(node);
	}
	
	/// <summary>
	/// The labels use the XML element names, so classType prints as class and isswitch prints as
	/// switch. The values follow CopyTo's slot order.
	/// </summary>
	public override string ToString ()
	{
		return	string.Format("Headportrait:[,id={0},name={1},picid={2},class={3},subclass={4},position={5},serverclass={6},behavior={7},data1={8},data2={9},data3={10},switch={11},type={12},paytype={13},value={14},num={15}]", new object[]{id, name, picid, classType, subclass, position, serverclass, behavior, data1, data2, data3, isswitch, type, paytype, value, num});
	}

	//释放
	public override void Clear ()
	{
	}

	/// <summary>
	/// The clone copies the ints and shares the string references of this object.
	/// </summary>
	public override object Copy ()
	{
		return this.MemberwiseClone ();
	}
	/// <summary>
	/// The slot order matches CopyTo: 0 id, 1 name, 2 picid, 3 classType, then slots 4 to 15 for
	/// the remaining ints, ending with num. Each int slot must hold a boxed int. A failing cast
	/// stops part way, with the earlier fields already set. A null array returns with no change.
	/// </summary>
	public void CopyFrom (object[] obj)
	{
		if (obj == null) {
			return;
		}
		_id=(int)obj[0];
		_name=(string)obj[1];
		_picid=(string)obj[2];
		_classType=(int)obj[3];
		_subclass=(int)obj[4];
		_position=(int)obj[5];
		_serverclass=(int)obj[6];
		_behavior=(int)obj[7];
		_data1=(int)obj[8];
		_data2=(int)obj[9];
		_data3=(int)obj[10];
		_isswitch=(int)obj[11];
		_type=(int)obj[12];
		_paytype=(int)obj[13];
		_value=(int)obj[14];
		_num=(int)obj[15];

	}
	/// <summary>
	/// The array size here and the indexes in CopyFrom must be changed together whenever a field is
	/// added.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[16];
		obj[0] = _id;
		obj[1] = _name;
		obj[2] = _picid;
		obj[3] = _classType;
		obj[4] = _subclass;
		obj[5] = _position;
		obj[6] = _serverclass;
		obj[7] = _behavior;
		obj[8] = _data1;
		obj[9] = _data2;
		obj[10] = _data3;
		obj[11] = _isswitch;
		obj[12] = _type;
		obj[13] = _paytype;
		obj[14] = _value;
		obj[15] = _num;
		
		return obj;
	}
}
