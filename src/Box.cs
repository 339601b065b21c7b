/*
 * Holds one row of nine columns, eight integers and a string des. It is filled from XML child
 * elements or from a BoxScript asset. Unlike the id-keyed rows, it neither overrides id nor name,
 * and neither Parse assigns them, so any lookup of these rows has to rely on bagid, index or uid.
 * The values are stored as read; there is no range or ordering check between the min and max
 * pairs.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Box : XmlObject
{
    private int _bagid ;
	private int _index ;
	private int _itemid ;
	private int _mincount ;
	private int _maxcount ;
	private int _minrate ;
	private int _maxrate ;
	private int _uid ;
	private string _des ;
	
	
    public Box()
    {
	}
	
	
    public int bagid 
    {
        get { return _bagid; }
	}

    public int index 
    {
        get { return _index; }
	}

    public int itemid 
    {
        get { return _itemid; }
	}

    public int mincount 
    {
        get { return _mincount; }
	}

    public int maxcount 
    {
        get { return _maxcount; }
	}

    public int minrate 
    {
        get { return _minrate; }
	}

    public int maxrate 
    {
        get { return _maxrate; }
	}

    public int uid 
    {
        get { return _uid; }
	}

    public string des 
    {
        get { return _des; }
	}

	
    /// <summary>
    /// Each element is read only when present. A missing maxrate, for example, leaves _maxrate at 0
    /// on a fresh instance. Text that int.Parse cannot read throws, and the fields before it stay
    /// assigned.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("bagid") != null)
			_bagid = int.Parse(node.SelectSingleNode("bagid").InnerText);
		if (node.SelectSingleNode("index") != null)
			_index = int.Parse(node.SelectSingleNode("index").InnerText);
		if (node.SelectSingleNode("itemid") != null)
			_itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
		if (node.SelectSingleNode("mincount") != null)
			_mincount = int.Parse(node.SelectSingleNode("mincount").InnerText);
		if (node.SelectSingleNode("maxcount") != null)
			_maxcount = int.Parse(node.SelectSingleNode("maxcount").InnerText);
		if (node.SelectSingleNode("minrate") != null)
			_minrate = int.Parse(node.SelectSingleNode("minrate").InnerText);
		if (node.SelectSingleNode("maxrate") != null)
			_maxrate = int.Parse(node.SelectSingleNode("maxrate").InnerText);
		if (node.SelectSingleNode("uid") != null)
			_uid = int.Parse(node.SelectSingleNode("uid").InnerText);
		if (node.SelectSingleNode("des") != null)
			_des = node.SelectSingleNode("des").InnerText;
		
		
        base.Parse(node);

    }

    /// <summary>
    /// The cast throws InvalidCastException unless the asset is a BoxScript. All nine columns are
    /// overwritten.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        BoxScript so = (BoxScript)node;
		//解析ScriptableObject
		_bagid = so.bagid;
		_index = so.index;
		_itemid = so.itemid;
		_mincount = so.mincount;
		_maxcount = so.maxcount;
		_minrate = so.minrate;
		_maxrate = so.maxrate;
		_uid = so.uid;
		_des = so.des;
		
		
        base.Parse(node);
    }

    /// <summary>
    /// The output lists the columns in declaration order. For example, bagid 3, index 1 and des "x"
    /// start as "Box:[,bagid=3,index=1".
    /// </summary>
    public override string ToString()
    {
        return string.Format("Box:[,bagid={0},index={1},itemid={2},mincount={3},maxcount={4},minrate={5},maxrate={6},uid={7},des={8}]" ,bagid,index,itemid,mincount,maxcount,minrate,maxrate,uid,des);
    }

    public override void Clear()
    {
    }

    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// Slots 0 to 7 must be boxed ints and slot 8 the des string, matching CopyTo. A null array
    /// changes nothing. An array shorter than nine throws only after the earlier slots are applied.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_bagid = (int)obj[0];
		_index = (int)obj[1];
		_itemid = (int)obj[2];
		_mincount = (int)obj[3];
		_maxcount = (int)obj[4];
		_minrate = (int)obj[5];
		_maxrate = (int)obj[6];
		_uid = (int)obj[7];
		_des = (string)obj[8];
	}
		
	/// <summary>
	/// This returns a new nine-slot array in the order CopyFrom expects.
	/// </summary>
	public object[] CopyTo()
	{
		object[] objs =  new object[9];
		objs[0] = _bagid;
		objs[1] = _index;
		objs[2] = _itemid;
		objs[3] = _mincount;
		objs[4] = _maxcount;
		objs[5] = _minrate;
		objs[6] = _maxrate;
		objs[7] = _uid;
		objs[8] = _des;
		return objs;
	}

}
