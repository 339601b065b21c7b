/*
 * Holds one record of id, three itemid/num integer pairs, gold and uavid. It is read from XML
 * child elements or from a UavdrawingScript and exposed read-only. The class has no name override,
 * and its own Parse bodies assign no _name. The nine-slot arrays of CopyTo and CopyFrom carry only
 * integers, so every slot must hold a boxed int.
 */
using System;

public class Uavdrawing : XmlObject {
	private int _itemid1;
	private int _num1;
	private int _itemid2;
	private int _num2;
	private int _itemid3;
	private int _num3;
	private int _gold;
	private int _uavid;

	public Uavdrawing ()
	{
	}

	public override int id
	{
		get{return _id;}
	}

	public int itemid1
	{
		get{return _itemid1;}
	}

	public int num1
	{
		get{return _num1;}
	}

	public int itemid2
	{
		get{return _itemid2;}
	}

	public int num2
	{
		get{return _num2;}
	}

	public int itemid3
	{
		get{return _itemid3;}
	}

	public int num3
	{
		get{return _num3;}
	}

	public int gold
	{
		get{return _gold;}
	}

	public int uavid
	{
		get{return _uavid;}
	}

	/// <summary>
	/// Int32.Parse accepts surrounding whitespace and a leading sign, so " -5 " becomes -5. A value
	/// like "1e3" or "3000000000" throws and stops parsing before base.Parse runs.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = Int32.Parse(node.SelectSingleNode("id").InnerText);		
		}
		if (node.SelectSingleNode("itemid1") != null)
		{
			_itemid1 = Int32.Parse(node.SelectSingleNode("itemid1").InnerText);		
		}
		if (node.SelectSingleNode("num1") != null)
		{
			_num1 = Int32.Parse(node.SelectSingleNode("num1").InnerText);		
		}
		if (node.SelectSingleNode("itemid2") != null)
		{
			_itemid2 = Int32.Parse(node.SelectSingleNode("itemid2").InnerText);		
		}
		if (node.SelectSingleNode("num2") != null)
		{
			_num2 = Int32.Parse(node.SelectSingleNode("num2").InnerText);		
		}
		if (node.SelectSingleNode("itemid3") != null)
		{
			_itemid3 = Int32.Parse(node.SelectSingleNode("itemid3").InnerText);		
		}
		if (node.SelectSingleNode("num3") != null)
		{
			_num3 = Int32.Parse(node.SelectSingleNode("num3").InnerText);		
		}
		if (node.SelectSingleNode("gold") != null)
		{
			_gold = Int32.Parse(node.SelectSingleNode("gold").InnerText);		
		}
		if (node.SelectSingleNode("uavid") != null)
		{
			_uavid = Int32.Parse(node.SelectSingleNode("uavid").InnerText);		
		}
base.Parse (node);

	}

    public override void Parse(ScriptableBase node)
    {
        // Any other ScriptableBase subtype makes this cast throw InvalidCastException. A null node
        // fails on the first property read.
        UavdrawingScript script = (UavdrawingScript)node;
				_id = script.id;
		_itemid1 = script.itemid1;
		_num1 = script.num1;
		_itemid2 = script.itemid2;
		_num2 = script.num2;
		_itemid3 = script.itemid3;
		_num3 = script.num3;
		_gold = script.gold;
		_uavid = script.uavid;
		base.Parse (node);
    }

	public override string ToString ()
	{
		return string.Format ("Uavdrawing:[,id={0},itemid1={1},num1={2},itemid2={3},num2={4},itemid3={5},num3={6},gold={7},uavid={8}]",id,itemid1,num1,itemid2,num2,itemid3,num3,gold,uavid);
	}

	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return base.MemberwiseClone ();
	}

	/// <summary>
	/// Each slot is unboxed to int. A null slot throws NullReferenceException, and a boxed long or
	/// short throws InvalidCastException even when the value would fit.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) return;
		_id = (int)obj[0];
		_itemid1 = (int)obj[1];
		_num1 = (int)obj[2];
		_itemid2 = (int)obj[3];
		_num2 = (int)obj[4];
		_itemid3 = (int)obj[5];
		_num3 = (int)obj[6];
		_gold = (int)obj[7];
		_uavid = (int)obj[8];
	}

	public object[] CopyTo()
	{
		// As a trace, itemid1 7, num1 2 and gold 500 give obj[1] = 7, obj[2] = 2 and obj[7] = 500.
		object[] obj = new object[9];	
		obj[0] = _id;
		obj[1] = _itemid1;
		obj[2] = _num1;
		obj[3] = _itemid2;
		obj[4] = _num2;
		obj[5] = _itemid3;
		obj[6] = _num3;
		obj[7] = _gold;
		obj[8] = _uavid;
		return obj;
	}

}
