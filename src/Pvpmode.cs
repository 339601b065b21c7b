/*
 * Holds one five-value record (id, name, picid, show, modeid) filled from XML child elements, from
 * a PvpmodeScript asset, or from an array made by CopyTo, and read through get-only properties.
 * picid and modeid are kept as text while show is parsed as an int.
 */
using UnityEngine;
using System.Xml;

public class Pvpmode : XmlObject
{
	private string _picid;
	private int _show;
	private string _modeid;
	public Pvpmode()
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
	
	public string picid
	{
		get { return _picid; }
	}
	
	public int show
	{
		get { return _show; }
	}
	
	public string modeid
	{
		get { return _modeid; }
	}
	
    	/// <summary>
    	/// Only id and show go through int.Parse, so non-numeric text in either throws
    	/// FormatException; picid and modeid accept any text, e.g. &lt;modeid&gt;01&lt;/modeid&gt;
    	/// keeps the leading zero.
    	/// </summary>
    	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id")!=null){
			_id = int.Parse (node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name")!=null){
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("picid")!=null){
			_picid = node.SelectSingleNode("picid").InnerText;
		}
		if(node.SelectSingleNode("show")!=null){
			_show = int.Parse (node.SelectSingleNode("show").InnerText);
		}
		if(node.SelectSingleNode("modeid")!=null){
			_modeid = node.SelectSingleNode("modeid").InnerText;
		}
		base.Parse(node);
	}
	
	public override void Parse (ScriptableBase node)
	{
		PvpmodeScript pvpmodeScript = (PvpmodeScript)node;
		_id = pvpmodeScript.id;
		_name = pvpmodeScript.name;
		_picid = pvpmodeScript.picid;
		_show = pvpmodeScript.show;
		_modeid = pvpmodeScript.modeid;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		return string.Format ("Pvpmode:[,id={0},name={1},picid={2},show={3},modeid={4}]", id, name, picid, show, modeid);
	}
	
	public override void Clear ()
	{
	}
	
	public override object Copy ()
	{
		return this.MemberwiseClone();
	}
	
	public void CopyFrom(object[] obj)
	{
		if(obj==null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_picid = (string)obj[2];
		_show = (int)obj[3];
		_modeid = (string)obj[4];
	}
	
	/// <summary>
	/// Slot order id, name, picid, show, modeid matches CopyFrom, where slots 1, 2 and 4 may be
	/// null but slots 0 and 3 must be boxed ints.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[5];
		obj[0] = _id ;
		obj[1] = _name ;
		obj[2] = _picid ;
		obj[3] = _show ;
		obj[4] = _modeid ;
		return obj;
	}
}
