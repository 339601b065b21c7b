/*
 * Holds one configuration record of twelve values: id and name from the base class, plus ten
 * integers. It is filled either from an XML element's child elements or from a matching script
 * object, and exposes the values through read-only properties. Both Parse overloads write the
 * local fields first and then pass the same source to the base class. CopyTo and CopyFrom share a
 * fixed twelve-slot array layout, so a record can be flattened to object[] and restored. Copy
 * returns a shallow clone.
 */
using System;

public class Uavevolution : XmlObject {
	private int _uavid;
	private int _uavnum;
	private int _item1;
	private int _num1;
	private int _item2;
	private int _num2;
	private int _item3;
	private int _num3;
	private int _needlevel;
	private int _uavupid;

	public Uavevolution ()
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

	public int uavid
	{
		get{return _uavid;}
	}

	public int uavnum
	{
		get{return _uavnum;}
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

	public int needlevel
	{
		get{return _needlevel;}
	}

	public int uavupid
	{
		get{return _uavupid;}
	}

	/// <summary>
	/// Each child element is looked up by tag name. When an element is absent, its field keeps
	/// whatever value it already had, so parsing into a reused object can mix old and new values.
	/// Int32.Parse throws on text like "12a" or on values beyond int range. Fields assigned before
	/// that throw stay changed, and base.Parse is skipped.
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
		if (node.SelectSingleNode("uavid") != null)
		{
			_uavid = Int32.Parse(node.SelectSingleNode("uavid").InnerText);		
		}
		if (node.SelectSingleNode("uavnum") != null)
		{
			_uavnum = Int32.Parse(node.SelectSingleNode("uavnum").InnerText);		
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
		if (node.SelectSingleNode("needlevel") != null)
		{
			_needlevel = Int32.Parse(node.SelectSingleNode("needlevel").InnerText);		
		}
		if (node.SelectSingleNode("uavupid") != null)
		{
			_uavupid = Int32.Parse(node.SelectSingleNode("uavupid").InnerText);		
		}
base.Parse (node);

	}

    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException for any other ScriptableBase subtype. A null node
        // passes the cast and then fails with NullReferenceException on the first property read.
        UavevolutionScript script = (UavevolutionScript)node;
				_id = script.id;
		_name = script.name;
		_uavid = script.uavid;
		_uavnum = script.uavnum;
		_item1 = script.item1;
		_num1 = script.num1;
		_item2 = script.item2;
		_num2 = script.num2;
		_item3 = script.item3;
		_num3 = script.num3;
		_needlevel = script.needlevel;
		_uavupid = script.uavupid;
		base.Parse (node);
    }

	public override string ToString ()
	{
		return string.Format ("Uavevolution:[,id={0},name={1},uavid={2},uavnum={3},item1={4},num1={5},item2={6},num2={7},item3={8},num3={9},needlevel={10},uavupid={11}]",id,name,uavid,uavnum,item1,num1,item2,num2,item3,num3,needlevel,uavupid);
	}

	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return base.MemberwiseClone ();
	}

	/// <summary>
	/// Expects the layout CopyTo writes: index 0 id, 1 name, 2 uavid, and so on through 11 uavupid.
	/// A null array returns with nothing changed. A shorter array throws IndexOutOfRangeException
	/// partway, and an int slot holding a boxed long or a string throws InvalidCastException.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_uavid = (int)obj[2];
		_uavnum = (int)obj[3];
		_item1 = (int)obj[4];
		_num1 = (int)obj[5];
		_item2 = (int)obj[6];
		_num2 = (int)obj[7];
		_item3 = (int)obj[8];
		_num3 = (int)obj[9];
		_needlevel = (int)obj[10];
		_uavupid = (int)obj[11];
	}

	public object[] CopyTo()
	{
		// Boxes each int into a new array. For example, uavid 5 and needlevel 30 land at indexes 2
		// and 10, where CopyFrom reads them back.
		object[] obj = new object[12];	
		obj[0] = _id;
		obj[1] = _name;
		obj[2] = _uavid;
		obj[3] = _uavnum;
		obj[4] = _item1;
		obj[5] = _num1;
		obj[6] = _item2;
		obj[7] = _num2;
		obj[8] = _item3;
		obj[9] = _num3;
		obj[10] = _needlevel;
		obj[11] = _uavupid;
		return obj;
	}

}
