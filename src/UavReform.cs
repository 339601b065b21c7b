/*
 * Holds one record of id, name, three item/num integer pairs and uavreformid, loaded from XML
 * child elements or from a UavreformScript, with read-only access. Both Parse overloads set the
 * local fields and then call the base overload with the same source. CopyTo and CopyFrom share a
 * nine-slot object array. Copy returns a shallow MemberwiseClone.
 */
using System;

public class Uavreform : XmlObject {
	private int _item1;
	private int _num1;
	private int _item2;
	private int _num2;
	private int _item3;
	private int _num3;
	private int _uavreformid;

	public Uavreform ()
	{
	}

	public override int id
	{
		get{return _id;}
	}

	public override string name
	{
		get{return _name;}
	}

	public int item1
	{
		get{return _item1;}
	}

	public int num1
	{
		get{return _num1;}
	}

	public int item2
	{
		get{return _item2;}
	}

	public int num2
	{
		get{return _num2;}
	}

	public int item3
	{
		get{return _item3;}
	}

	public int num3
	{
		get{return _num3;}
	}

	public int uavreformid
	{
		get{return _uavreformid;}
	}

	/// <summary>
	/// Item and num elements are looked up independently. An item1 element without num1 sets only
	/// _item1, and _num1 stays at its previous value, which is 0 on a fresh object.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = Int32.Parse(node.SelectSingleNode("id").InnerText);		
		}
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;		
		}
		if (node.SelectSingleNode("item1") != null)
		{
			_item1 = Int32.Parse(node.SelectSingleNode("item1").InnerText);		
		}
		if (node.SelectSingleNode("num1") != null)
		{
			_num1 = Int32.Parse(node.SelectSingleNode("num1").InnerText);		
		}
		if (node.SelectSingleNode("item2") != null)
		{
			_item2 = Int32.Parse(node.SelectSingleNode("item2").InnerText);		
		}
		if (node.SelectSingleNode("num2") != null)
		{
			_num2 = Int32.Parse(node.SelectSingleNode("num2").InnerText);		
		}
		if (node.SelectSingleNode("item3") != null)
		{
			_item3 = Int32.Parse(node.SelectSingleNode("item3").InnerText);		
		}
		if (node.SelectSingleNode("num3") != null)
		{
			_num3 = Int32.Parse(node.SelectSingleNode("num3").InnerText);		
		}
		if (node.SelectSingleNode("uavreformid") != null)
		{
			_uavreformid = Int32.Parse(node.SelectSingleNode("uavreformid").InnerText);		
		}
base.Parse (node);

	}

    /// <summary>
    /// Every field is overwritten from the script, zeros and nulls included. The XML path, by
    /// contrast, skips absent elements.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        UavreformScript script = (UavreformScript)node;
				_id = script.id;
		_name = script.name;
		_item1 = script.item1;
		_num1 = script.num1;
		_item2 = script.item2;
		_num2 = script.num2;
		_item3 = script.item3;
		_num3 = script.num3;
		_uavreformid = script.uavreformid;
		base.Parse (node);
    }

	public override string ToString ()
	{
		return string.Format ("Uavreform:[,id={0},name={1},item1={2},num1={3},item2={4},num2={5},item3={6},num3={7},uavreformid={8}]",id,name,item1,num1,item2,num2,item3,num3,uavreformid);
	}

	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return base.MemberwiseClone ();
	}

	/// <summary>
	/// Index layout: 0 id, 1 name, 2 to 7 alternating item and num starting with item1, and 8
	/// uavreformid. For example, item2 12 and num2 3 sit at indexes 4 and 5. A null array returns
	/// without changes.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_item1 = (int)obj[2];
		_num1 = (int)obj[3];
		_item2 = (int)obj[4];
		_num2 = (int)obj[5];
		_item3 = (int)obj[6];
		_num3 = (int)obj[7];
		_uavreformid = (int)obj[8];
	}

	public object[] CopyTo()
	{
		object[] obj = new object[9];	
		obj[0] = _id;
		obj[1] = _name;
		obj[2] = _item1;
		obj[3] = _num1;
		obj[4] = _item2;
		obj[5] = _num2;
		obj[6] = _item3;
		obj[7] = _num3;
		obj[8] = _uavreformid;
		return obj;
	}

}
