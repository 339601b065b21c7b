/*
 * Holds one five-int record (id, lvevl, item1, num1, chance) loaded from XML, from a
 * PvprewardScript asset, or from a CopyTo array, and read through get-only properties. It
 * overrides id but not name, and neither Parse overload assigns _name.
 */
using UnityEngine;
using System.Xml;

public class Pvpreward : XmlObject
{
	private int _lvevl;
	private int _item1;
	private int _num1;
	private int _chance;
	public Pvpreward()
	{
	}
	
	public override int id
	{
		get { return _id; }
	}
	
	public int lvevl
	{
		get { return _lvevl; }
	}
	
	public int item1
	{
		get { return _item1; }
	}
	
	public int num1
	{
		get { return _num1; }
	}
	
	public int chance
	{
		get { return _chance; }
	}
	
    	/// <summary>
    	/// Each of the five elements is parsed with int.Parse only when present; e.g. a node
    	/// holding just &lt;chance&gt;25&lt;/chance&gt; sets _chance to 25 and leaves the other
    	/// four fields at their prior values.
    	/// </summary>
    	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id")!=null){
			_id = int.Parse (node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("lvevl")!=null){
			_lvevl = int.Parse (node.SelectSingleNode("lvevl").InnerText);
		}
		if(node.SelectSingleNode("item1")!=null){
			_item1 = int.Parse (node.SelectSingleNode("item1").InnerText);
		}
		if(node.SelectSingleNode("num1")!=null){
			_num1 = int.Parse (node.SelectSingleNode("num1").InnerText);
		}
		if(node.SelectSingleNode("chance")!=null){
			_chance = int.Parse (node.SelectSingleNode("chance").InnerText);
		}
		base.Parse(node);
	}
	
	public override void Parse (ScriptableBase node)
	{
		PvprewardScript pvprewardScript = (PvprewardScript)node;
		_id = pvprewardScript.id;
		_lvevl = pvprewardScript.lvevl;
		_item1 = pvprewardScript.item1;
		_num1 = pvprewardScript.num1;
		_chance = pvprewardScript.chance;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		return string.Format ("Pvpreward:[,id={0},lvevl={1},item1={2},num1={3},chance={4}]", id, lvevl, item1, num1, chance);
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
		_lvevl = (int)obj[1];
		_item1 = (int)obj[2];
		_num1 = (int)obj[3];
		_chance = (int)obj[4];
	}
	
	/// <summary>
	/// All five slots hold boxed ints, so CopyFrom needs every slot non-null; a four-element array
	/// throws IndexOutOfRangeException at slot 4 after the first four fields are written.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[5];
		obj[0] = _id ;
		obj[1] = _lvevl ;
		obj[2] = _item1 ;
		obj[3] = _num1 ;
		obj[4] = _chance ;
		return obj;
	}
}
