/*
 * Holds one row of map data, filled from an XML node, from an XmlPveMapScript asset or from a
 * positional object array, and exposes it through read-only properties. id and name read _id and
 * _name, which this class uses but does not declare. Each Parse variant sets the fields here
 * before handing the source to the base Parse. CopyTo and CopyFrom share one fixed field order.
 */
using UnityEngine;
using System.Xml;

public class XmlPveMap : XmlObject
{
    /**资源数据**/
	private string	_sectionname;
	private string	_minimapame;
	private int[]	_modetype;
	private string	_msg;
	private int	_maxpeople;
	private int	_open;
	private int	_time;
	private int	_clearance;
	private int	_date1;
	private int	_date2;
	private int	_gold;
	private int	_exp;
	private int	_item;
	private int	_amount;

	public XmlPveMap()
    {
    }
	
	public override int id
	{
		get { return _id; }
	}
	
	public override string name
	{
		get { return _name; }
	}
	
	public string sectionname
	{
		get { return _sectionname; }
	}
	
	public string minimapame
	{
		get { return _minimapame; }
	}
	
	public int[] modetype
	{
		get { return _modetype; }
	}


	public string msg
	{
		get { return _msg; }
	}
	
	public int maxpeople
	{
		get { return _maxpeople; }
	}
	
	public int open
	{
		get { return _open; }
	}
	
	public int time
	{
		get { return _time; }
	}
	
	public int clearance
	{
		get { return _clearance; }
	}
	
	public int date1
	{
		get { return _date1; }
	}
	
	public int date2
	{
		get { return _date2; }
	}
	
	public int gold
	{
		get { return _gold; }
	}
	
	public int exp
	{
		get { return _exp; }
	}
	
	public int item
	{
		get { return _item; }
	}
	
	public int amount
	{
		get { return _amount; }
	}

    public override void Parse(XmlNode node)
    {
        // Each child element is optional, and a missing one keeps the field's previous value;
        // numeric text goes through int.Parse, which throws on empty or non-integer text.
        if (node.SelectSingleNode("id") != null) { this._id = int.Parse(node.SelectSingleNode("id").InnerText); }
        if (node.SelectSingleNode("name") != null) { this._name = node.SelectSingleNode("name").InnerText; }
        if (node.SelectSingleNode("sectionname") != null) { this._sectionname = node.SelectSingleNode("sectionname").InnerText; }
        if (node.SelectSingleNode("minimapame") != null) { this._minimapame = node.SelectSingleNode("minimapame").InnerText; }
		if (node.SelectSingleNode("modetype") != null) { this._modetype = ParseToIntArr(node.SelectSingleNode("modetype").InnerText); }
        if (node.SelectSingleNode("msg") != null) {  this._msg = node.SelectSingleNode("msg").InnerText; }
        if (node.SelectSingleNode("maxpeople") != null) { this._maxpeople = int.Parse(node.SelectSingleNode("maxpeople").InnerText); }
        if (node.SelectSingleNode("open") != null) { this._open = int.Parse(node.SelectSingleNode("open").InnerText); }
        if (node.SelectSingleNode("time") != null) { this._time = int.Parse(node.SelectSingleNode("time").InnerText); }
        if (node.SelectSingleNode("clearance") != null) { this._clearance = int.Parse(node.SelectSingleNode("clearance").InnerText); }
        if (node.SelectSingleNode("date1") != null) { this._date1 = int.Parse(node.SelectSingleNode("date1").InnerText); }
        if (node.SelectSingleNode("date2") != null) { this._date2 = int.Parse(node.SelectSingleNode("date2").InnerText); }
        if (node.SelectSingleNode("gold") != null) { this._gold = int.Parse(node.SelectSingleNode("gold").InnerText); }
        if (node.SelectSingleNode("exp") != null) { this._exp = int.Parse(node.SelectSingleNode("exp").InnerText); }
        if (node.SelectSingleNode("item") != null) { this._item = int.Parse(node.SelectSingleNode("item").InnerText); }
        if (node.SelectSingleNode("amount") != null) { this._amount = int.Parse(node.SelectSingleNode("amount").InnerText); }
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException when node is any other ScriptableBase type; the
        // modetype array is assigned by reference, so it is shared with the asset.
        XmlPveMapScript nodeTable = (XmlPveMapScript)node;
        this._id = nodeTable.id;
        this._name = nodeTable.name;
        this._sectionname = nodeTable.sectionname;
        this._minimapame = nodeTable.minimapame;
        this._modetype = nodeTable.modetype;
        this._msg = nodeTable.msg;
        this._maxpeople = nodeTable.maxpeople;
        this._open = nodeTable.open;
        this._time = nodeTable.time;
        this._clearance = nodeTable.clearance;
        this._date1 = nodeTable.date1;
        this._date2 = nodeTable.date2;
        this._gold = nodeTable.gold;
        this._exp = nodeTable.exp;
        this._item = nodeTable.item;
        this._amount = nodeTable.amount;
        base.Parse(node);
    }

	public override string ToString ()
	{
		// Formatting int[] prints the array's type name, not its elements.
		return string.Format("XmlPveMap:[,id={0},name={1},sectionname={2},minimapame={3},modetype={4},msg={5},maxpeople={6},open={7},time={8},clearance={9},date1={10},date2={11},gold={12},exp={13},item={14},amount={15}]",				     id,
				     name,
				     sectionname,
				     minimapame,
				     modetype,
				     msg,
				     maxpeople,
				     open,
				     time,
				     clearance,
				     date1,
				     date2,
				     gold,
				     exp,
				     item,
				     amount);
	}

	public override void Clear()
	{
		
	}

	public override object Copy()
	{
		// Shallow copy: value fields are duplicated, but the copy shares the _modetype array with
		// this object.
		return this.MemberwiseClone();
	}
	
	public void CopyFrom(object[] obj)
	{
		// A null array leaves every field unchanged; otherwise it needs at least 16 entries in
		// CopyTo's order, and each int slot must hold a boxed int or the unboxing cast throws.
		if(obj == null)
			return;
		
		_id = (int)obj[0];
		_name = (string)obj[1];
		_sectionname = (string)obj[2];
		_minimapame = (string)obj[3];
		_modetype = (int[])obj[4];
		_msg = (string)obj[5];
		_maxpeople = (int)obj[6];
		_open = (int)obj[7];
		_time = (int)obj[8];
		_clearance = (int)obj[9];
		_date1 = (int)obj[10];
		_date2 = (int)obj[11];
		_gold = (int)obj[12];
		_exp = (int)obj[13];
		_item = (int)obj[14];
		_amount = (int)obj[15];
	}
	
	public object[] CopyTo()
	{
		// Ints are boxed; the order is id, name, sectionname, minimapame, modetype, msg,
		// maxpeople, open, time, clearance, date1, date2, gold, exp, item, amount, and CopyFrom
		// reads indices 0 to 15 the same way.
		return new object[]{_id,_name,_sectionname,_minimapame,_modetype,_msg,_maxpeople,_open,_time,_clearance,_date1,_date2,_gold,_exp,_item,_amount};	
	}
}
