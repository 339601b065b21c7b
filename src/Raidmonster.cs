/*
 * Holds one 13-value record read from XML, from a RaidmonsterScript asset, or from a CopyTo array,
 * and exposes it through get-only properties. Three of the values, modelradius, scale and
 * flyheight, are floats. That changes both how Parse reads them and what CopyFrom expects in their
 * slots.
 */
using UnityEngine;
using System.Xml;

public class Raidmonster : XmlObject
{
	private int _level;
	private int _type;
	private string _model;
	private int _txu;
	private float _modelradius;
	private float _scale;
	private string _sound_die;
	private string _icon;
	private string _borneffects;
	private string _deadeffects;
	private float _flyheight;
	public Raidmonster()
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
	
	public int level
	{
		get { return _level; }
	}
	
	public int type
	{
		get { return _type; }
	}
	
	public string model
	{
		get { return _model; }
	}
	
	public int txu
	{
		get { return _txu; }
	}
	
	public float modelradius
	{
		get { return _modelradius; }
	}
	
	public float scale
	{
		get { return _scale; }
	}
	
	public string sound_die
	{
		get { return _sound_die; }
	}
	
	public string icon
	{
		get { return _icon; }
	}
	
	public string borneffects
	{
		get { return _borneffects; }
	}
	
	public string deadeffects
	{
		get { return _deadeffects; }
	}
	
	public float flyheight
	{
		get { return _flyheight; }
	}
	
    	/// <summary>
    	/// Elements are optional: a missing one leaves its field unchanged, and present text goes
    	/// through int.Parse, float.Parse or plain InnerText according to the field's type.
    	/// </summary>
    	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id")!=null){
			_id = int.Parse (node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name")!=null){
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("level")!=null){
			_level = int.Parse (node.SelectSingleNode("level").InnerText);
		}
		if(node.SelectSingleNode("type")!=null){
			_type = int.Parse (node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("model")!=null){
			_model = node.SelectSingleNode("model").InnerText;
		}
		if(node.SelectSingleNode("txu")!=null){
			_txu = int.Parse (node.SelectSingleNode("txu").InnerText);
		}
		if(node.SelectSingleNode("modelradius")!=null){
			// float.Parse without a format provider uses the current culture.
			// <modelradius>1.5</modelradius> gives 1.5 where the decimal separator is a dot, but
			// may read as 15 or be rejected where it is a comma. Empty text throws
			// FormatException.
			_modelradius = float.Parse (node.SelectSingleNode("modelradius").InnerText);
		}
		if(node.SelectSingleNode("scale")!=null){
			_scale = float.Parse (node.SelectSingleNode("scale").InnerText);
		}
		if(node.SelectSingleNode("sound_die")!=null){
			_sound_die = node.SelectSingleNode("sound_die").InnerText;
		}
		if(node.SelectSingleNode("icon")!=null){
			_icon = node.SelectSingleNode("icon").InnerText;
		}
		if(node.SelectSingleNode("borneffects")!=null){
			_borneffects = node.SelectSingleNode("borneffects").InnerText;
		}
		if(node.SelectSingleNode("deadeffects")!=null){
			_deadeffects = node.SelectSingleNode("deadeffects").InnerText;
		}
		if(node.SelectSingleNode("flyheight")!=null){
			_flyheight = float.Parse (node.SelectSingleNode("flyheight").InnerText);
		}
		base.Parse(node);
	}
	
	/// <summary>
	/// Requires a RaidmonsterScript, else the cast throws InvalidCastException; copies all 13
	/// values with no presence check and then passes the node to the base.
	/// </summary>
	public override void Parse (ScriptableBase node)
	{
		RaidmonsterScript raidmonsterScript = (RaidmonsterScript)node;
		_id = raidmonsterScript.id;
		_name = raidmonsterScript.name;
		_level = raidmonsterScript.level;
		_type = raidmonsterScript.type;
		_model = raidmonsterScript.model;
		_txu = raidmonsterScript.txu;
		_modelradius = raidmonsterScript.modelradius;
		_scale = raidmonsterScript.scale;
		_sound_die = raidmonsterScript.sound_die;
		_icon = raidmonsterScript.icon;
		_borneffects = raidmonsterScript.borneffects;
		_deadeffects = raidmonsterScript.deadeffects;
		_flyheight = raidmonsterScript.flyheight;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		return string.Format ("Raidmonster:[,id={0},name={1},level={2},type={3},model={4},txu={5},modelradius={6},scale={7},sound_die={8},icon={9},borneffects={10},deadeffects={11},flyheight={12}]", id, name, level, type, model, txu, modelradius, scale, sound_die, icon, borneffects, deadeffects, flyheight);
	}
	
	public override void Clear ()
	{
	}
	
	/// <summary>
	/// Shallow clone; the string fields are shared by reference with the clone, and the numeric
	/// fields are copied.
	/// </summary>
	public override object Copy ()
	{
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Slots 6, 7 and 12 must hold boxed floats. A boxed double such as 1.5 rather than 1.5f throws
	/// InvalidCastException, as does a boxed int, even though the values would convert. Slots 0, 2,
	/// 3 and 5 need boxed ints, and the rest take strings or null.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if(obj==null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_level = (int)obj[2];
		_type = (int)obj[3];
		_model = (string)obj[4];
		_txu = (int)obj[5];
		_modelradius = (float)obj[6];
		_scale = (float)obj[7];
		_sound_die = (string)obj[8];
		_icon = (string)obj[9];
		_borneffects = (string)obj[10];
		_deadeffects = (string)obj[11];
		_flyheight = (float)obj[12];
	}
	
	/// <summary>
	/// Writes the 13 values in the slot order CopyFrom reads, boxing the floats as float so the
	/// array can be fed back to CopyFrom unchanged.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[13];
		obj[0] = _id ;
		obj[1] = _name ;
		obj[2] = _level ;
		obj[3] = _type ;
		obj[4] = _model ;
		obj[5] = _txu ;
		obj[6] = _modelradius ;
		obj[7] = _scale ;
		obj[8] = _sound_die ;
		obj[9] = _icon ;
		obj[10] = _borneffects ;
		obj[11] = _deadeffects ;
		obj[12] = _flyheight ;
		return obj;
	}
}
