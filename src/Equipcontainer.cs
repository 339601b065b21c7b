/*
 * Holds an id, a name and five int values, read from an XML element, from an EquipcontainerScript,
 * or from a seven-slot object array. Each Parse overload sets the fields and then calls
 * XmlObject.Parse with the same node. CopyTo and CopyFrom use the same slot order, so their arrays
 * round-trip.
 */
using System.Xml;
using UnityEngine;

public class Equipcontainer :XmlObject
{
	private int _form1;
	private int _form2;
	private int _form3;
	private int _uiid;
	private int _Suitid;

	public Equipcontainer() {}

	//get properity
	public override int id
	{
		get { return _id; }
	}

	public override string name
	{
		get { return _name; }
	}

	public int form1
	{
		get { return _form1; }
	}

	public int form2
	{
		get { return _form2; }
	}

	public int form3
	{
		get { return _form3; }
	}

	public int uiid
	{
		get { return _uiid; }
	}

	public int Suitid
	{
		get { return _Suitid; }
	}

	//To parse
	public override void Parse(XmlNode node) {
		// A missing element keeps its field's current value; empty or non-numeric text makes
		// int.Parse throw before base.Parse is reached.
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		
		if (node.SelectSingleNode("form1") != null)
		{
			_form1 = int.Parse(node.SelectSingleNode("form1").InnerText);
		}
		
		if (node.SelectSingleNode("form2") != null)
		{
			_form2 = int.Parse(node.SelectSingleNode("form2").InnerText);
		}
		
		if (node.SelectSingleNode("form3") != null)
		{
			_form3 = int.Parse(node.SelectSingleNode("form3").InnerText);
		}
		
		if (node.SelectSingleNode("uiid") != null)
		{
			_uiid = int.Parse(node.SelectSingleNode("uiid").InnerText);
		}
		
		if (node.SelectSingleNode("Suitid") != null)
		{
			_Suitid = int.Parse(node.SelectSingleNode("Suitid").InnerText);
		}
		
		base.Parse(node);
	}


	/// <summary>
	/// The cast throws InvalidCastException unless node is an EquipcontainerScript, and every field
	/// is then overwritten.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		EquipcontainerScript tmpNode = (EquipcontainerScript)node;

		_id = tmpNode.id;
		_name = tmpNode.name;
		_form1 = tmpNode.form1;
		_form2 = tmpNode.form2;
		_form3 = tmpNode.form3;
		_uiid = tmpNode.uiid;
		_Suitid = tmpNode.Suitid;
		
		base.Parse(node);
	}

	public override string ToString()
	{
		return string.Format("Equipcontainer:[,id={0},name={1},form1={2},form2={3},form3={4},uiid={5},Suitid={6}]",id,name,form1,form2,form3,uiid,Suitid);
	}

	public override void Clear() { 
	}

	public override object Copy() {
		return base.MemberwiseClone();
	}

	/// <summary>
	/// A null array leaves the object untouched. Slots 0 and 2 to 6 must hold boxed ints and slot 1
	/// a string or null, or the casts throw.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null)
			return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_form1 = (int)obj[2];
		_form2 = (int)obj[3];
		_form3 = (int)obj[4];
		_uiid = (int)obj[5];
		_Suitid = (int)obj[6];
	}

	public object[] CopyTo()
	{
		object[] obj = new object[7];
		obj[0] = this._id;
		obj[1] = this._name;
		obj[2] = this._form1;
		obj[3] = this._form2;
		obj[4] = this._form3;
		obj[5] = this._uiid;
		obj[6] = this._Suitid;
		return obj;
	}
}
