/*
 * Holds one row of twenty-four columns: an id, a name, a string picid and twenty-one integers. It
 * is filled from the XML child elements of the same names or from a BiomonsterScript asset. The
 * same fixed column order appears in four places: the ToString placeholders, CopyFrom's slot
 * reads, CopyTo's slot writes and the array size of 24. Adding or moving a column means updating
 * all four, or round trips through object arrays will shift values into the wrong fields.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Biomonster : XmlObject
{
    private string _picid ;
	private int _icon ;
	private int _type ;
	private int _hp ;
	private int _damage ;
	private int _range ;
	private int _reloadtime ;
	private int _weight ;
	private int _value1 ;
	private int _data1 ;
	private int _cd1 ;
	private int _value2 ;
	private int _cd2 ;
	private int _hs_dur ;
	private int _hs_val1 ;
	private int _hs_val2 ;
	private int _hs_val_min ;
	private int _hs_cd ;
	private int _hp_up ;
	private int _atk_up ;
	private int _lv_up ;
	private int _kill_points ;
	
	
    public Biomonster()
    {
	}
	

    /// <summary>
    /// Both overrides return fields inherited from the base type. Only the two Parse methods and
    /// CopyFrom assign those fields here.
    /// </summary>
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

    public int icon 
    {
        get { return _icon; }
	}

    public int type 
    {
        get { return _type; }
	}

    public int hp 
    {
        get { return _hp; }
	}

    public int damage 
    {
        get { return _damage; }
	}

    public int range 
    {
        get { return _range; }
	}

    public int reloadtime 
    {
        get { return _reloadtime; }
	}

    public int weight 
    {
        get { return _weight; }
	}

    public int value1 
    {
        get { return _value1; }
	}

    public int data1 
    {
        get { return _data1; }
	}

    public int cd1 
    {
        get { return _cd1; }
	}

    public int value2 
    {
        get { return _value2; }
	}

    public int cd2 
    {
        get { return _cd2; }
	}

    public int hs_dur 
    {
        get { return _hs_dur; }
	}

    public int hs_val1 
    {
        get { return _hs_val1; }
	}

    public int hs_val2 
    {
        get { return _hs_val2; }
	}

    public int hs_val_min 
    {
        get { return _hs_val_min; }
	}

    public int hs_cd 
    {
        get { return _hs_cd; }
	}

    public int hp_up 
    {
        get { return _hp_up; }
	}

    public int atk_up 
    {
        get { return _atk_up; }
	}

    public int lv_up 
    {
        get { return _lv_up; }
	}

    public int kill_points 
    {
        get { return _kill_points; }
	}

	
    /// <summary>
    /// SelectSingleNode returns only the first matching child, so if an element name is duplicated,
    /// the first occurrence wins. Absent elements keep the previous field value, so reusing an
    /// instance for a second node can mix two rows. Any integer column whose text is not a whole
    /// number makes int.Parse throw partway through, and the columns before it keep their new
    /// values.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("id") != null)
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		if (node.SelectSingleNode("name") != null)
			_name = node.SelectSingleNode("name").InnerText;
		if (node.SelectSingleNode("picid") != null)
			_picid = node.SelectSingleNode("picid").InnerText;
		if (node.SelectSingleNode("icon") != null)
			_icon = int.Parse(node.SelectSingleNode("icon").InnerText);
		if (node.SelectSingleNode("type") != null)
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		if (node.SelectSingleNode("hp") != null)
			_hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		if (node.SelectSingleNode("damage") != null)
			_damage = int.Parse(node.SelectSingleNode("damage").InnerText);
		if (node.SelectSingleNode("range") != null)
			_range = int.Parse(node.SelectSingleNode("range").InnerText);
		if (node.SelectSingleNode("reloadtime") != null)
			_reloadtime = int.Parse(node.SelectSingleNode("reloadtime").InnerText);
		if (node.SelectSingleNode("weight") != null)
			_weight = int.Parse(node.SelectSingleNode("weight").InnerText);
		if (node.SelectSingleNode("value1") != null)
			_value1 = int.Parse(node.SelectSingleNode("value1").InnerText);
		if (node.SelectSingleNode("data1") != null)
			_data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		if (node.SelectSingleNode("cd1") != null)
			_cd1 = int.Parse(node.SelectSingleNode("cd1").InnerText);
		if (node.SelectSingleNode("value2") != null)
			_value2 = int.Parse(node.SelectSingleNode("value2").InnerText);
		if (node.SelectSingleNode("cd2") != null)
			_cd2 = int.Parse(node.SelectSingleNode("cd2").InnerText);
		if (node.SelectSingleNode("hs_dur") != null)
			_hs_dur = int.Parse(node.SelectSingleNode("hs_dur").InnerText);
		if (node.SelectSingleNode("hs_val1") != null)
			_hs_val1 = int.Parse(node.SelectSingleNode("hs_val1").InnerText);
		if (node.SelectSingleNode("hs_val2") != null)
			_hs_val2 = int.Parse(node.SelectSingleNode("hs_val2").InnerText);
		if (node.SelectSingleNode("hs_val_min") != null)
			_hs_val_min = int.Parse(node.SelectSingleNode("hs_val_min").InnerText);
		if (node.SelectSingleNode("hs_cd") != null)
			_hs_cd = int.Parse(node.SelectSingleNode("hs_cd").InnerText);
		if (node.SelectSingleNode("hp_up") != null)
			_hp_up = int.Parse(node.SelectSingleNode("hp_up").InnerText);
		if (node.SelectSingleNode("atk_up") != null)
			_atk_up = int.Parse(node.SelectSingleNode("atk_up").InnerText);
		if (node.SelectSingleNode("lv_up") != null)
			_lv_up = int.Parse(node.SelectSingleNode("lv_up").InnerText);
		if (node.SelectSingleNode("kill_points") != null)
			_kill_points = int.Parse(node.SelectSingleNode("kill_points").InnerText);
		
		
        // The base Parse runs only after every column above has been assigned.
        base.Parse(node);

    }

    /// <summary>
    /// The node must actually be a BiomonsterScript; the cast throws InvalidCastException
    /// otherwise. All twenty-four columns are copied unconditionally, unlike the XML path.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        BiomonsterScript so = (BiomonsterScript)node;
		//解析ScriptableObject
		_id = so.id;
		_name = so.name;
		_picid = so.picid;
		_icon = so.icon;
		_type = so.type;
		_hp = so.hp;
		_damage = so.damage;
		_range = so.range;
		_reloadtime = so.reloadtime;
		_weight = so.weight;
		_value1 = so.value1;
		_data1 = so.data1;
		_cd1 = so.cd1;
		_value2 = so.value2;
		_cd2 = so.cd2;
		_hs_dur = so.hs_dur;
		_hs_val1 = so.hs_val1;
		_hs_val2 = so.hs_val2;
		_hs_val_min = so.hs_val_min;
		_hs_cd = so.hs_cd;
		_hp_up = so.hp_up;
		_atk_up = so.atk_up;
		_lv_up = so.lv_up;
		_kill_points = so.kill_points;
		
		
        base.Parse(node);
    }

    /// <summary>
    /// The format string uses placeholders {0} to {23} in the same order as the argument list. A
    /// null picid or name prints as empty text.
    /// </summary>
    public override string ToString()
    {
        return string.Format("Biomonster:[,id={0},name={1},picid={2},icon={3},type={4},hp={5},damage={6},range={7},reloadtime={8},weight={9},value1={10},data1={11},cd1={12},value2={13},cd2={14},hs_dur={15},hs_val1={16},hs_val2={17},hs_val_min={18},hs_cd={19},hp_up={20},atk_up={21},lv_up={22},kill_points={23}]" ,id,name,picid,icon,type,hp,damage,range,reloadtime,weight,value1,data1,cd1,value2,cd2,hs_dur,hs_val1,hs_val2,hs_val_min,hs_cd,hp_up,atk_up,lv_up,kill_points);
    }

    public override void Clear()
    {
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy. Every field declared in this class is an int or an
    /// immutable string, so later changes to one object's fields do not show up in the other.
    /// </summary>
    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// This needs an array of at least 24 slots. With 10 slots, slots 0 to 9 are applied before
    /// reading slot 10 throws IndexOutOfRangeException, leaving the object partly updated. Slots 1
    /// and 2 must be strings (or null), and every other slot must be a boxed int.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_picid = (string)obj[2];
		_icon = (int)obj[3];
		_type = (int)obj[4];
		_hp = (int)obj[5];
		_damage = (int)obj[6];
		_range = (int)obj[7];
		_reloadtime = (int)obj[8];
		_weight = (int)obj[9];
		_value1 = (int)obj[10];
		_data1 = (int)obj[11];
		_cd1 = (int)obj[12];
		_value2 = (int)obj[13];
		_cd2 = (int)obj[14];
		_hs_dur = (int)obj[15];
		_hs_val1 = (int)obj[16];
		_hs_val2 = (int)obj[17];
		_hs_val_min = (int)obj[18];
		_hs_cd = (int)obj[19];
		_hp_up = (int)obj[20];
		_atk_up = (int)obj[21];
		_lv_up = (int)obj[22];
		_kill_points = (int)obj[23];
	}
		
	/// <summary>
	/// This returns a new array on each call, with the ints boxed. Passing the result to another
	/// instance's CopyFrom makes every column there equal to this one. For example, hp 500 travels
	/// in slot 5 and kill_points in slot 23.
	/// </summary>
	public object[] CopyTo()
	{
		object[] objs =  new object[24];
		objs[0] = _id;
		objs[1] = _name;
		objs[2] = _picid;
		objs[3] = _icon;
		objs[4] = _type;
		objs[5] = _hp;
		objs[6] = _damage;
		objs[7] = _range;
		objs[8] = _reloadtime;
		objs[9] = _weight;
		objs[10] = _value1;
		objs[11] = _data1;
		objs[12] = _cd1;
		objs[13] = _value2;
		objs[14] = _cd2;
		objs[15] = _hs_dur;
		objs[16] = _hs_val1;
		objs[17] = _hs_val2;
		objs[18] = _hs_val_min;
		objs[19] = _hs_cd;
		objs[20] = _hp_up;
		objs[21] = _atk_up;
		objs[22] = _lv_up;
		objs[23] = _kill_points;
		return objs;
	}

}
