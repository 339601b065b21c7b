/*
 * Holds one record of id, name and three integers, read from XML child elements or from a
 * UavrandomScript and exposed through read-only properties. CopyTo writes a five-slot array (id,
 * name, itemparameterid, groupid, chance), which is the layout CopyFrom expects back.
 */
using System;

public class Uavrandom : XmlObject {
	private int _itemparameterid;
	private int _groupid;
	private int _chance;

	public Uavrandom ()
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

	public int itemparameterid
	{
		get{return _itemparameterid;}
	}

	public int groupid
	{
		get{return _groupid;}
	}

	public int chance
	{
		get{return _chance;}
	}

	/// <summary>
	/// A missing chance element leaves _chance at 0 on a new instance. Text such as "50%" makes
	/// Int32.Parse throw after id, name, itemparameterid and groupid have already been set.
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
		if (node.SelectSingleNode("itemparameterid") != null)
		{
			_itemparameterid = Int32.Parse(node.SelectSingleNode("itemparameterid").InnerText);		
		}
		if (node.SelectSingleNode("groupid") != null)
		{
			_groupid = Int32.Parse(node.SelectSingleNode("groupid").InnerText);		
		}
		if (node.SelectSingleNode("chance") != null)
		{
			_chance = Int32.Parse(node.SelectSingleNode("chance").InnerText);		
		}
base.Parse (node);

	}

    public override void Parse(ScriptableBase node)
    {
        UavrandomScript script = (UavrandomScript)node;
				_id = script.id;
		_name = script.name;
		_itemparameterid = script.itemparameterid;
		_groupid = script.groupid;
		_chance = script.chance;
		base.Parse (node);
    }

	public override string ToString ()
	{
		return string.Format ("Uavrandom:[,id={0},name={1},itemparameterid={2},groupid={3},chance={4}]",id,name,itemparameterid,groupid,chance);
	}

	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return base.MemberwiseClone ();
	}

	/// <summary>
	/// An array of fewer than five elements throws IndexOutOfRangeException partway, leaving the
	/// fields before the missing index already overwritten.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_itemparameterid = (int)obj[2];
		_groupid = (int)obj[3];
		_chance = (int)obj[4];
	}

	public object[] CopyTo()
	{
		object[] obj = new object[5];	
		obj[0] = _id;
		obj[1] = _name;
		obj[2] = _itemparameterid;
		obj[3] = _groupid;
		obj[4] = _chance;
		return obj;
	}

}
