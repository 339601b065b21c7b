/*
 * Holds a twelve-value record (id, name, nine floats and one int) filled from an XML element, from
 * an EquipballisticScript, or from a positional object array. Both Parse overloads write the
 * private fields and then pass the node to XmlObject.Parse, and read-only properties expose the
 * fields. CopyTo and CopyFrom share one slot order, so a CopyTo array given to CopyFrom restores
 * every field. Copy returns a MemberwiseClone.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

public class Equipballistic :XmlObject
{
	private float _spreadbase;
	private float _spreaddivisor;
	private float _upbase;
	private float _lateralbase;
	private float _upmodify;
	private float _lateralmodify;
	private float _upmax;
	private float _latermax;
	private int _dirchange;
	private float _crosshair;

	public Equipballistic() {}

	//get properity
	public override int id
	{
		get { return _id; }
	}

	public override string name
	{
		get { return _name; }
	}

	public float spreadbase
	{
		get { return _spreadbase; }
	}

	public float spreaddivisor
	{
		get { return _spreaddivisor; }
	}

	public float upbase
	{
		get { return _upbase; }
	}

	public float lateralbase
	{
		get { return _lateralbase; }
	}

	public float upmodify
	{
		get { return _upmodify; }
	}

	public float lateralmodify
	{
		get { return _lateralmodify; }
	}

	public float upmax
	{
		get { return _upmax; }
	}

	public float latermax
	{
		get { return _latermax; }
	}

	public int dirchange
	{
		get { return _dirchange; }
	}

	public float crosshair
	{
		get { return _crosshair; }
	}

	//To parse
	public override void Parse(XmlNode node) {
		// Elements are looked up as children of node, and a missing one is skipped. Empty or
		// malformed text makes int.Parse or float.Parse throw, which stops the parse before
		// base.Parse runs.
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		
		if (node.SelectSingleNode("spreadbase") != null)
		{
			// Invariant-culture float.Parse; a missing element leaves the field at zero on a fresh
			// object.
			_spreadbase = float.Parse(node.SelectSingleNode("spreadbase").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("spreaddivisor") != null)
		{
			_spreaddivisor = float.Parse(node.SelectSingleNode("spreaddivisor").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("upbase") != null)
		{
			_upbase = float.Parse(node.SelectSingleNode("upbase").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("lateralbase") != null)
		{
			_lateralbase = float.Parse(node.SelectSingleNode("lateralbase").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("upmodify") != null)
		{
			_upmodify = float.Parse(node.SelectSingleNode("upmodify").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("lateralmodify") != null)
		{
			_lateralmodify = float.Parse(node.SelectSingleNode("lateralmodify").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("upmax") != null)
		{
			_upmax = float.Parse(node.SelectSingleNode("upmax").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("latermax") != null)
		{
			_latermax = float.Parse(node.SelectSingleNode("latermax").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("dirchange") != null)
		{
			// dirchange is the only int field here, read with int.Parse, so fractional text such
			// as 0.5 throws.
			_dirchange = int.Parse(node.SelectSingleNode("dirchange").InnerText);
		}
		
		if (node.SelectSingleNode("crosshair") != null)
		{
			_crosshair = float.Parse(node.SelectSingleNode("crosshair").InnerText, CultureInfo.InvariantCulture);
		}
		
		base.Parse(node);
	}


	/// <summary>
	/// The cast throws InvalidCastException for anything but an EquipballisticScript. Otherwise
	/// every field is overwritten, whether or not the script value is zero.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		EquipballisticScript tmpNode = (EquipballisticScript)node;

		_id = tmpNode.id;
		_name = tmpNode.name;
		_spreadbase = tmpNode.spreadbase;
		_spreaddivisor = tmpNode.spreaddivisor;
		_upbase = tmpNode.upbase;
		_lateralbase = tmpNode.lateralbase;
		_upmodify = tmpNode.upmodify;
		_lateralmodify = tmpNode.lateralmodify;
		_upmax = tmpNode.upmax;
		_latermax = tmpNode.latermax;
		_dirchange = tmpNode.dirchange;
		_crosshair = tmpNode.crosshair;
		
		base.Parse(node);
	}

	public override string ToString()
	{
		return string.Format("Equipballistic:[,id={0},name={1},spreadbase={2},spreaddivisor={3},upbase={4},lateralbase={5},upmodify={6},lateralmodify={7},upmax={8},latermax={9},dirchange={10},crosshair={11}]",id,name,spreadbase,spreaddivisor,upbase,lateralbase,upmodify,lateralmodify,upmax,latermax,dirchange,crosshair);
	}

	public override void Clear() { 
	}

	public override object Copy() {
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Expects the CopyTo layout. Slot 10 must hold a boxed int, slots 2 to 9 and 11 must hold
	/// boxed floats, and slot 1 a string or null, because unboxing to another numeric type throws
	/// InvalidCastException. A null argument returns without changes.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null)
			return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_spreadbase = (float)obj[2];
		_spreaddivisor = (float)obj[3];
		_upbase = (float)obj[4];
		_lateralbase = (float)obj[5];
		_upmodify = (float)obj[6];
		_lateralmodify = (float)obj[7];
		_upmax = (float)obj[8];
		_latermax = (float)obj[9];
		_dirchange = (int)obj[10];
		_crosshair = (float)obj[11];
	}

	public object[] CopyTo()
	{
		// Twelve slots: id, name, then the fields in declaration order.
		object[] obj = new object[12];
		obj[0] = this._id;
		obj[1] = this._name;
		obj[2] = this._spreadbase;
		obj[3] = this._spreaddivisor;
		obj[4] = this._upbase;
		obj[5] = this._lateralbase;
		obj[6] = this._upmodify;
		obj[7] = this._lateralmodify;
		obj[8] = this._upmax;
		obj[9] = this._latermax;
		obj[10] = this._dirchange;
		obj[11] = this._crosshair;
		return obj;
	}
}
