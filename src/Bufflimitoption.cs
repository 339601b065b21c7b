/*
 * Holds one row with an id, a name and nine integer columns. It is filled from XML child elements
 * or from a BufflimitoptionScript. Unlike the other rows here, its nine integer columns have
 * public setters, so callers can change them after loading. Copy gives an independent clone to
 * edit, since every column declared here is an int. The columns round-trip through an eleven-slot
 * array in declaration order.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Bufflimitoption : XmlObject
{
    private int _fire ;
	private int _mirror ;
	private int _squat ;
	private int _discard ;
	private int _reload ;
	private int _changegun ;
	private int _skill ;
	private int _turn ;
	private int _moveing ;
	
	
    public Bufflimitoption()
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

    /// <summary>
    /// Each setter writes straight to its field with no range check, and the new value survives
    /// until the next Parse or CopyFrom touches that column.
    /// </summary>
    public int fire 
    {
        get { return _fire; }
		set { _fire = value; }
	}

    public int mirror 
    {
        get { return _mirror; }
		set { _mirror = value; }
	}

    public int squat 
    {
        get { return _squat; }
		set { _squat = value; }
	}

    public int discard 
    {
        get { return _discard; }
		set { _discard = value; }
	}

    public int reload 
    {
        get { return _reload; }
		set { _reload = value; }
	}

    public int changegun 
    {
        get { return _changegun; }
		set { _changegun = value; }
	}

    public int skill 
    {
        get { return _skill; }
		set { _skill = value; }
	}

    public int turn 
    {
        get { return _turn; }
		set { _turn = value; }
	}

    public int moveing 
    {
        get { return _moveing; }
		set { _moveing = value; }
	}

	
    /// <summary>
    /// Elements are read only when present. Calling Parse again on an edited instance overwrites
    /// only the columns that appear in the node, so values set through the setters survive for any
    /// element that is missing. int.Parse throws on non-numeric text, after the earlier columns are
    /// assigned.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("id") != null)
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		if (node.SelectSingleNode("name") != null)
			_name = node.SelectSingleNode("name").InnerText;
		if (node.SelectSingleNode("fire") != null)
			_fire = int.Parse(node.SelectSingleNode("fire").InnerText);
		if (node.SelectSingleNode("mirror") != null)
			_mirror = int.Parse(node.SelectSingleNode("mirror").InnerText);
		if (node.SelectSingleNode("squat") != null)
			_squat = int.Parse(node.SelectSingleNode("squat").InnerText);
		if (node.SelectSingleNode("discard") != null)
			_discard = int.Parse(node.SelectSingleNode("discard").InnerText);
		if (node.SelectSingleNode("reload") != null)
			_reload = int.Parse(node.SelectSingleNode("reload").InnerText);
		if (node.SelectSingleNode("changegun") != null)
			_changegun = int.Parse(node.SelectSingleNode("changegun").InnerText);
		if (node.SelectSingleNode("skill") != null)
			_skill = int.Parse(node.SelectSingleNode("skill").InnerText);
		if (node.SelectSingleNode("turn") != null)
			_turn = int.Parse(node.SelectSingleNode("turn").InnerText);
		if (node.SelectSingleNode("moveing") != null)
			_moveing = int.Parse(node.SelectSingleNode("moveing").InnerText);
		
		
        base.Parse(node);

    }

    /// <summary>
    /// The cast requires a BufflimitoptionScript, and every column is overwritten, including values
    /// changed through the setters.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        BufflimitoptionScript so = (BufflimitoptionScript)node;
		//解析ScriptableObject
		_id = so.id;
		_name = so.name;
		_fire = so.fire;
		_mirror = so.mirror;
		_squat = so.squat;
		_discard = so.discard;
		_reload = so.reload;
		_changegun = so.changegun;
		_skill = so.skill;
		_turn = so.turn;
		_moveing = so.moveing;
		
		
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Bufflimitoption:[,id={0},name={1},fire={2},mirror={3},squat={4},discard={5},reload={6},changegun={7},skill={8},turn={9},moveing={10}]" ,id,name,fire,mirror,squat,discard,reload,changegun,skill,turn,moveing);
    }

    public override void Clear()
    {
    }

    /// <summary>
    /// Setting fire on the returned clone leaves this instance's fire unchanged, because the column
    /// is a value-type int copied by MemberwiseClone.
    /// </summary>
    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// Slot 1 must be a string or null, and slots 0 and 2 to 10 boxed ints in CopyTo's order. A
    /// null array changes nothing. A shorter array throws after applying the slots before the
    /// missing one.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_fire = (int)obj[2];
		_mirror = (int)obj[3];
		_squat = (int)obj[4];
		_discard = (int)obj[5];
		_reload = (int)obj[6];
		_changegun = (int)obj[7];
		_skill = (int)obj[8];
		_turn = (int)obj[9];
		_moveing = (int)obj[10];
	}
		
	/// <summary>
	/// This returns a new eleven-slot array built from the current values, including any changes
	/// made through the setters.
	/// </summary>
	public object[] CopyTo()
	{
		object[] objs =  new object[11];
		objs[0] = _id;
		objs[1] = _name;
		objs[2] = _fire;
		objs[3] = _mirror;
		objs[4] = _squat;
		objs[5] = _discard;
		objs[6] = _reload;
		objs[7] = _changegun;
		objs[8] = _skill;
		objs[9] = _turn;
		objs[10] = _moveing;
		return objs;
	}

}
