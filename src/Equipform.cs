/*
 * Holds an id, a name, three int values and two int arrays, read from an XML element, from an
 * EquipformScript, or from a seven-slot object array in the order CopyTo writes. Both Parse
 * overloads finish by calling XmlObject.Parse with the same node. Arrays pass by reference through
 * every path, including Copy.
 */
using System.Xml;
using UnityEngine;

public class Equipform :XmlObject
{
	private int _uiid;
	private int[] _performanceid;
	private int[] _attributeid;
	private int _animation;
	private int _skin;

	public Equipform() {}

	//get properity
	public override int id
	{
		get { return _id; }
	}

	public override string name
	{
		get { return _name; }
	}

	public int uiid
	{
		get { return _uiid; }
	}

	/// <summary>
	/// The getters for performanceid and attributeid return the stored arrays themselves, so
	/// element writes change this object and any Copy clone.
	/// </summary>
	public int [] performanceid
	{
		get { return _performanceid; }
	}

	public int [] attributeid
	{
		get { return _attributeid; }
	}

	public int animation
	{
		get { return _animation; }
	}

	public int skin
	{
		get { return _skin; }
	}

	//To parse
	public override void Parse(XmlNode node) {
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		
		if (node.SelectSingleNode("uiid") != null)
		{
			_uiid = int.Parse(node.SelectSingleNode("uiid").InnerText);
		}
		
		// Array text goes through the inherited ParseToIntArr. Without a performanceid element the
		// field keeps its prior value, which is null on a fresh object.
		if (node.SelectSingleNode("performanceid") != null)
		{
			_performanceid = ParseToIntArr(node.SelectSingleNode("performanceid").InnerText);
		}
		
		if (node.SelectSingleNode("attributeid") != null)
		{
			_attributeid = ParseToIntArr(node.SelectSingleNode("attributeid").InnerText);
		}
		
		if (node.SelectSingleNode("animation") != null)
		{
			_animation = int.Parse(node.SelectSingleNode("animation").InnerText);
		}
		
		if (node.SelectSingleNode("skin") != null)
		{
			_skin = int.Parse(node.SelectSingleNode("skin").InnerText);
		}
		
		base.Parse(node);
	}


	public override void Parse(ScriptableBase node) {
		EquipformScript tmpNode = (EquipformScript)node;

		_id = tmpNode.id;
		_name = tmpNode.name;
		_uiid = tmpNode.uiid;
		// Assigned by reference, so this object and the script share both arrays.
		_performanceid = tmpNode.performanceid;
		_attributeid = tmpNode.attributeid;
		_animation = tmpNode.animation;
		_skin = tmpNode.skin;
		
		base.Parse(node);
	}

	public override string ToString()
	{
		// string.Format renders both arrays by their type name, not by their element values.
		return string.Format("Equipform:[,id={0},name={1},uiid={2},performanceid={3},attributeid={4},animation={5},skin={6}]",id,name,uiid,performanceid,attributeid,animation,skin);
	}

	public override void Clear() { 
	}

	/// <summary>
	/// The shallow clone shares the performanceid and attributeid arrays with this object.
	/// </summary>
	public override object Copy() {
		return base.MemberwiseClone();
	}

	public void CopyFrom(object[] obj)
	{
		if (obj == null)
			return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_uiid = (int)obj[2];
		// A null slot casts to a null array; any non-array value in slots 3 or 4 throws
		// InvalidCastException.
		_performanceid = (int[])obj[3];
		_attributeid = (int[])obj[4];
		_animation = (int)obj[5];
		_skin = (int)obj[6];
	}

	public object[] CopyTo()
	{
		object[] obj = new object[7];
		obj[0] = this._id;
		obj[1] = this._name;
		obj[2] = this._uiid;
		obj[3] = this._performanceid;
		obj[4] = this._attributeid;
		obj[5] = this._animation;
		obj[6] = this._skin;
		return obj;
	}
}
