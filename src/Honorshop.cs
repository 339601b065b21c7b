/*
 * Holds one honor shop row of integers: a group id, an item id and amount, the honor cost, a
 * random weight and an honor amount. It is filled from an XML element or a HonorshopScript asset.
 * CopyTo and CopyFrom move it through a seven-slot object array.
 */
using System.Xml;

public class Honorshop : XmlObject
{
	//对应组ID
	private int _groupid;
	//物品ID
	private int _item;
	//物品数量
	private int _num;
	//需要荣誉点
	private int _needhonor;
	//随机权重比例
	private int _random;
	//返还荣誉点	
	private int _honor;
	public Honorshop ()
	{
	}
	public override int id
	{
		get
		{
			return _id;
		}
	}
	public int groupid
	{
		get
		{
			return _groupid;
		}
	}
	public int item
	{
		get
		{
			return _item;
		}
	}
	public int num
	{
		get
		{
			return _num;
		}
	}
	public int needhonor
	{
		get
		{
			return _needhonor;
		}
	}
	public int random
	{
		get
		{
			return _random;
		}
	}
	public int honor
	{
		get
		{
			return _honor;
		}
	}
	/// <summary>
	/// An absent element leaves its field at zero on a new object. Present elements are read with
	/// int.Parse, so text such as 10.5, or an empty element, throws FormatException.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if (node.SelectSingleNode ("id") != null) {
			_id = int.Parse (node.SelectSingleNode ("id").InnerText);
		}
		if (node.SelectSingleNode("groupid")!=null)
		{
			_groupid = int.Parse(node.SelectSingleNode("groupid").InnerText);
		}
		if (node.SelectSingleNode("item")!=null)
		{
			_item = int.Parse(node.SelectSingleNode("item").InnerText);
		}
		if (node.SelectSingleNode("num")!=null)
		{
			_num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
		if (node.SelectSingleNode("needhonor")!=null)
		{
			_needhonor = int.Parse(node.SelectSingleNode("needhonor").InnerText);
		}
		if (node.SelectSingleNode("random")!=null)
		{
			_random = int.Parse(node.SelectSingleNode("random").InnerText);
		}
		if (node.SelectSingleNode("honor")!=null)
		{
			_honor = int.Parse(node.SelectSingleNode("honor").InnerText);
		}
		base.Parse (node);
	}
	/// <summary>
	/// The cast throws InvalidCastException when the asset is another type. The id and the six
	/// other fields are copied unchanged, with no check.
	/// </summary>
	public override void Parse (ScriptableBase node)
	{
		HonorshopScript temp= (HonorshopScript) node;
		_id = temp.id;
		_groupid = temp.groupid;
		_item = temp.item;
		_num = temp.num;
		_needhonor = temp.needhonor;
		_random = temp.random;
		_honor = temp.honor;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		return	string.Format("Honorshop:[,id={0},groupid={1},item={2},num={3},needhonor={4},random={5},honor={6}]", new object[]{id, groupid, item, num, needhonor, random, honor});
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
	/// Reads slot 0 id, 1 groupid, 2 item, 3 num, 4 needhonor, 5 random and 6 honor, each as a
	/// boxed int. A null array is ignored.
	/// </summary>
	public void CopyFrom (object[] obj)
	{
		if (obj == null) {
			return;
		}
		_id=(int)obj[0];
		_groupid=(int)obj[1];
		_item=(int)obj[2];
		_num=(int)obj[3];
		_needhonor=(int)obj[4];
		_random=(int)obj[5];
		_honor=(int)obj[6];

	}
	public object[] CopyTo()
	{
		object[] obj = new object[7];
		obj[0] = _id;
		obj[1] = _groupid;
		obj[2] = _item;
		obj[3] = _num;
		obj[4] = _needhonor;
		obj[5] = _random;
		obj[6] = _honor;
		
		return obj;
	}
}
