/// <summary>
/// Holds one read-only record of twenty-five values: twenty-one ints, two strings and two int
/// arrays. It is filled from an XML element, a PvemonsterScript object or a twenty-five-slot object
/// array, and CopyTo exports the values in the same slot order used by CopyFrom and ToString. Both
/// Parse overloads write the fields first and then call base.Parse. The two int arrays are shared
/// by reference on every path except XML parsing, where ParseToIntArr produces them. Clear leaves
/// every value in place, so reusing an instance means overwriting it through one of the fill paths.
/// </summary>
public class Pvemonster:XmlObject
{
	public override int id
	{
		get
		{
			return _id;
		}
	}

	/// <summary>
	/// The name comes from _name, which both Parse overloads and CopyFrom set.
	/// </summary>
	public override string name
	{
		get
		{
			return _name;
		}
	}

	/// <summary>
	/// description is stored as raw text; unlike the int fields, it is never converted and cannot
	/// make parsing throw.
	/// </summary>
	private string _description;

	public string description
	{
		get
		{
			return _description;
		}
	}

	private int _model;

	public int model
	{
		get
		{
			return _model;
		}
	}

	private int _weaponId;

	public int weaponId
	{
		get
		{
			return _weaponId;
		}
	}

	private int _ratio;

	public int ratio
	{
		get
		{
			return _ratio;
		}
	}

	private int _mstype;

	public int mstype
	{
		get
		{
			return _mstype;
		}
	}

	private int _attack;

	public int attack
	{
		get
		{
			return _attack;
		}
	}

	private int _hp;

	public int hp
	{
		get
		{
			return _hp;
		}
	}

	private int _hpre;

	public int hpre
	{
		get
		{
			return _hpre;
		}
	}

	private int _speed;

	public int speed
	{
		get
		{
			return _speed;
		}
	}

	private int _skill1;

	public int skill1
	{
		get
		{
			return _skill1;
		}
	}

	private int _skill2;

	public int skill2
	{
		get
		{
			return _skill2;
		}
	}

	private int _skill3;

	public int skill3
	{
		get
		{
			return _skill3;
		}
	}

	private int _passiveSkill;

	public int passiveSkill
	{
		get
		{
			return _passiveSkill;
		}
	}

	private int _useCondition;

	public int useCondition
	{
		get
		{
			return _useCondition;
		}
	}

	private int _useConditionParam;

	public int useConditionParam
	{
		get
		{
			return _useConditionParam;
		}
	}

	private int _atkPriority;

	public int atkPriority
	{
		get
		{
			return _atkPriority;
		}
	}

	private int _patrolRadius;

	public int patrolRadius
	{
		get
		{
			return _patrolRadius;
		}
	}

	private int _sight;

	public int sight
	{
		get
		{
			return _sight;
		}
	}

	private int _warningDis;

	public int warningDis
	{
		get
		{
			return _warningDis;
		}
	}

	private int _hitEffect;

	public int hitEffect
	{
		get
		{
			return _hitEffect;
		}
	}

	private int _deadMis;

	public int deadMis
	{
		get
		{
			return _deadMis;
		}
	}

	private int[] _hitSound;

	public int[] hitSound
	{
		get
		{
			return _hitSound;
		}
	}

	private int[] _dieSound;

	public int[] dieSound
	{
		get
		{
			return _dieSound;
		}
	}

    /// <summary>
    /// The elements are read in declaration order, and each int.Parse runs only if its element
    /// exists. A bad value, such as &lt;hp&gt;12a&lt;/hp&gt;, throws FormatException and leaves the
    /// remaining fields and base.Parse untouched. A value above int.MaxValue throws
    /// OverflowException.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
	{
if(node.SelectSingleNode("id") != null)
{
_id = int.Parse(node.SelectSingleNode("id").InnerText);
}
if(node.SelectSingleNode("name") != null)
{
_name = node.SelectSingleNode("name").InnerText;
}
if(node.SelectSingleNode("description") != null)
{
_description = node.SelectSingleNode("description").InnerText;
}
if(node.SelectSingleNode("model") != null)
{
_model = int.Parse(node.SelectSingleNode("model").InnerText);
}
if(node.SelectSingleNode("weaponId") != null)
{
_weaponId = int.Parse(node.SelectSingleNode("weaponId").InnerText);
}
if(node.SelectSingleNode("ratio") != null)
{
_ratio = int.Parse(node.SelectSingleNode("ratio").InnerText);
}
if(node.SelectSingleNode("mstype") != null)
{
_mstype = int.Parse(node.SelectSingleNode("mstype").InnerText);
}
if(node.SelectSingleNode("attack") != null)
{
_attack = int.Parse(node.SelectSingleNode("attack").InnerText);
}
if(node.SelectSingleNode("hp") != null)
{
// Surrounding whitespace is accepted by int.Parse, so <hp> 120 </hp> stores 120.
_hp = int.Parse(node.SelectSingleNode("hp").InnerText);
}
if(node.SelectSingleNode("hpre") != null)
{
_hpre = int.Parse(node.SelectSingleNode("hpre").InnerText);
}
if(node.SelectSingleNode("speed") != null)
{
_speed = int.Parse(node.SelectSingleNode("speed").InnerText);
}
if(node.SelectSingleNode("skill1") != null)
{
_skill1 = int.Parse(node.SelectSingleNode("skill1").InnerText);
}
if(node.SelectSingleNode("skill2") != null)
{
_skill2 = int.Parse(node.SelectSingleNode("skill2").InnerText);
}
if(node.SelectSingleNode("skill3") != null)
{
_skill3 = int.Parse(node.SelectSingleNode("skill3").InnerText);
}
if(node.SelectSingleNode("passiveSkill") != null)
{
_passiveSkill = int.Parse(node.SelectSingleNode("passiveSkill").InnerText);
}
if(node.SelectSingleNode("useCondition") != null)
{
_useCondition = int.Parse(node.SelectSingleNode("useCondition").InnerText);
}
if(node.SelectSingleNode("useConditionParam") != null)
{
_useConditionParam = int.Parse(node.SelectSingleNode("useConditionParam").InnerText);
}
if(node.SelectSingleNode("atkPriority") != null)
{
_atkPriority = int.Parse(node.SelectSingleNode("atkPriority").InnerText);
}
if(node.SelectSingleNode("patrolRadius") != null)
{
_patrolRadius = int.Parse(node.SelectSingleNode("patrolRadius").InnerText);
}
if(node.SelectSingleNode("sight") != null)
{
_sight = int.Parse(node.SelectSingleNode("sight").InnerText);
}
if(node.SelectSingleNode("warningDis") != null)
{
_warningDis = int.Parse(node.SelectSingleNode("warningDis").InnerText);
}
if(node.SelectSingleNode("hitEffect") != null)
{
_hitEffect = int.Parse(node.SelectSingleNode("hitEffect").InnerText);
}
if(node.SelectSingleNode("deadMis") != null)
{
_deadMis = int.Parse(node.SelectSingleNode("deadMis").InnerText);
}
if(node.SelectSingleNode("hitSound") != null)
{
// hitSound and dieSound go through ParseToIntArr. A missing element keeps the previous array,
// which is null on a new object.
_hitSound =  ParseToIntArr(node.SelectSingleNode("hitSound").InnerText);
}
if(node.SelectSingleNode("dieSound") != null)
{
_dieSound =  ParseToIntArr(node.SelectSingleNode("dieSound").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast fails with InvalidCastException on any ScriptableBase that is not a
		// PvemonsterScript.
		PvemonsterScript script = (PvemonsterScript)node;
		_id = script.id;
		_name = script.name;
		_description = script.description;
		_model = script.model;
		_weaponId = script.weaponId;
		_ratio = script.ratio;
		_mstype = script.mstype;
		_attack = script.attack;
		_hp = script.hp;
		_hpre = script.hpre;
		_speed = script.speed;
		_skill1 = script.skill1;
		_skill2 = script.skill2;
		_skill3 = script.skill3;
		_passiveSkill = script.passiveSkill;
		_useCondition = script.useCondition;
		_useConditionParam = script.useConditionParam;
		_atkPriority = script.atkPriority;
		_patrolRadius = script.patrolRadius;
		_sight = script.sight;
		_warningDis = script.warningDis;
		_hitEffect = script.hitEffect;
		_deadMis = script.deadMis;
		// The two arrays are taken by reference from the script, so editing monster.hitSound[0]
		// also edits the script's array.
		_hitSound = script.hitSound;
		_dieSound = script.dieSound;
		base.Parse (node);
	}

	public override string ToString()
	{
		// The format string uses placeholders {0} to {24} in CopyTo slot order, and the two arrays
		// print as System.Int32[].
		return string.Format("Pvemonster:[,id={0},name={1},description={2},model={3},weaponId={4},ratio={5},mstype={6},attack={7},hp={8},hpre={9},speed={10},skill1={11},skill2={12},skill3={13},passiveSkill={14},useCondition={15},useConditionParam={16},atkPriority={17},patrolRadius={18},sight={19},warningDis={20},hitEffect={21},deadMis={22},hitSound={23},dieSound={24}]",id,name,description,model,weaponId,ratio,mstype,attack,hp,hpre,speed,skill1,skill2,skill3,passiveSkill,useCondition,useConditionParam,atkPriority,patrolRadius,sight,warningDis,hitEffect,deadMis,hitSound,dieSound);
	}

	#region 清空方法
	public override void Clear()
	{
	}
	#endregion
	#region 浅拷贝方法
	public override object Copy()
	{
		// The shallow clone shares hitSound and dieSound with this object; the strings are shared
		// too, but strings cannot be changed in place.
		return this.MemberwiseClone();
	}
	#endregion

		public void CopyFrom(object[] obj)
	{
if(obj==null)
{
return;
}
// obj must have at least 25 slots: 0 id, 1 name, 2 description, 3 to 22 the int fields in
// declaration order, 23 hitSound, 24 dieSound. A short array throws IndexOutOfRangeException after
// the earlier fields are already set.
_id = (int)obj[0];
_name = (string)obj[1];
_description = (string)obj[2];
_model = (int)obj[3];
_weaponId = (int)obj[4];
_ratio = (int)obj[5];
_mstype = (int)obj[6];
_attack = (int)obj[7];
_hp = (int)obj[8];
_hpre = (int)obj[9];
_speed = (int)obj[10];
_skill1 = (int)obj[11];
_skill2 = (int)obj[12];
_skill3 = (int)obj[13];
_passiveSkill = (int)obj[14];
_useCondition = (int)obj[15];
_useConditionParam = (int)obj[16];
_atkPriority = (int)obj[17];
_patrolRadius = (int)obj[18];
_sight = (int)obj[19];
_warningDis = (int)obj[20];
_hitEffect = (int)obj[21];
_deadMis = (int)obj[22];
_hitSound = (int[])obj[23];
_dieSound = (int[])obj[24];
	}

	public object[] CopyTo()
	{
		// Each int is boxed into its slot, for example temp[8] holds hp and temp[22] holds
		// deadMis. Slots 23 and 24 hold this object's own arrays, not copies.
		object[] temp = new object[25];
temp[0] = _id;
temp[1] = _name;
temp[2] = _description;
temp[3] = _model;
temp[4] = _weaponId;
temp[5] = _ratio;
temp[6] = _mstype;
temp[7] = _attack;
temp[8] = _hp;
temp[9] = _hpre;
temp[10] = _speed;
temp[11] = _skill1;
temp[12] = _skill2;
temp[13] = _skill3;
temp[14] = _passiveSkill;
temp[15] = _useCondition;
temp[16] = _useConditionParam;
temp[17] = _atkPriority;
temp[18] = _patrolRadius;
temp[19] = _sight;
temp[20] = _warningDis;
temp[21] = _hitEffect;
temp[22] = _deadMis;
temp[23] = _hitSound;
temp[24] = _dieSound;
		return temp;
	}

}
