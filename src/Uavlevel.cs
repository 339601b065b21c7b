/*
 * Holds one record of level, exp and gold integers, read from XML child elements or from a
 * UavlevelScript. Its own code neither overrides nor assigns id or name. CopyTo and CopyFrom use a
 * three-slot array in that order, so level 3, exp 120 and gold 50 become {3, 120, 50}.
 */
using System;

public class Uavlevel : XmlObject {
	private int _level;
	private int _exp;
	private int _gold;

	public Uavlevel ()
	{
	}

	public int level
	{
		get{return _level;}
	}

	public int exp
	{
		get{return _exp;}
	}

	public int gold
	{
		get{return _gold;}
	}

	/// <summary>
	/// Absent elements keep their earlier values, so a reused object keeps its previous gold when a
	/// record omits it.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node)
	{
		if (node.SelectSingleNode("level") != null)
		{
			_level = Int32.Parse(node.SelectSingleNode("level").InnerText);		
		}
		if (node.SelectSingleNode("exp") != null)
		{
			_exp = Int32.Parse(node.SelectSingleNode("exp").InnerText);		
		}
		if (node.SelectSingleNode("gold") != null)
		{
			_gold = Int32.Parse(node.SelectSingleNode("gold").InnerText);		
		}
base.Parse (node);

	}

    public override void Parse(ScriptableBase node)
    {
        UavlevelScript script = (UavlevelScript)node;
				_level = script.level;
		_exp = script.exp;
		_gold = script.gold;
		base.Parse (node);
    }

	public override string ToString ()
	{
		return string.Format ("Uavlevel:[,level={0},exp={1},gold={2}]",level,exp,gold);
	}

	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return base.MemberwiseClone ();
	}

	public void CopyFrom(object[] obj)
	{
		if (obj == null) return;
		_level = (int)obj[0];
		_exp = (int)obj[1];
		_gold = (int)obj[2];
	}

	public object[] CopyTo()
	{
		object[] obj = new object[3];	
		obj[0] = _level;
		obj[1] = _exp;
		obj[2] = _gold;
		return obj;
	}

}
