/*
 * Holds one record of 37 values (id, name, 26 further ints, 8 floats and two int arrays) and fills
 * it in one of three ways: from an XML element with Parse(XmlNode), from an EquipattributeScript
 * with Parse(ScriptableBase), or from a positional object array with CopyFrom. Each way writes the
 * private fields, and read-only properties expose them. Both Parse overloads end by passing the
 * same node to XmlObject.Parse. CopyTo and CopyFrom share one slot order, so an array from CopyTo
 * given to CopyFrom restores every field. Copy returns a shallow clone whose int arrays are shared
 * with the original.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Relies on XmlObject for the _id and _name fields, for ParseToIntArr and for the base Parse
/// overloads that each Parse here ends with.
/// </summary>
public class Equipattribute :XmlObject
{
	private int _damage;
	private int _weight;
	private int _range;
	private int _explosiontime;
	private int _fspeed;
	private int _fireNum;
	private int _iniclipnum;
	private int _sclipbnum;
	private int _maxclipnum;
	private int _reloadtime;
	private int _duration;
	private int _shotdecrease;
	private int _idleafterfire;
	private int _coeffDivisor;
	private int _penetratepower;
	private int _penetratearm;
	private int _sightType;
	/// <summary>
	/// Stays null until a Parse overload or CopyFrom assigns it; the XML path sets it only when a
	/// specialatt element exists.
	/// </summary>
	private int[] _specialatt;
	private int _ballisticidle;
	private int _ballisticwalk;
	private int _ballisticjump;
	private int _ballisticsquat;
	private float _accuracy;
	private float _accuracydivisor;
	private float _accuracymax;
	private float _minaccuracy;
	private int _zinaccuracy1;
	private int _zinaccuracy2;
	private float _aimminrange;
	private float _aimrange;
	private float _aimintensify;
	private float _aimspeed;
	private int _penetratelevel;
	private int[] _uavskill;
	private int _effectTargetType;

	/// <summary>
	/// Leaves every field at its default (zero, or null for the string and the arrays) until a
	/// Parse overload or CopyFrom runs.
	/// </summary>
	public Equipattribute() {}

	//get properity
	public override int id
	{
		get { return _id; }
	}

	public override string name
	{
		get { return _name; }
	}

	public int damage
	{
		get { return _damage; }
	}

	public int weight
	{
		get { return _weight; }
	}

	public int range
	{
		get { return _range; }
	}

	public int explosiontime
	{
		get { return _explosiontime; }
	}

	public int fspeed
	{
		get { return _fspeed; }
	}

	public int fireNum
	{
		get { return _fireNum; }
	}

	public int iniclipnum
	{
		get { return _iniclipnum; }
	}

	public int sclipbnum
	{
		get { return _sclipbnum; }
	}

	public int maxclipnum
	{
		get { return _maxclipnum; }
	}

	public int reloadtime
	{
		get { return _reloadtime; }
	}

	public int duration
	{
		get { return _duration; }
	}

	public int shotdecrease
	{
		get { return _shotdecrease; }
	}

	public int idleafterfire
	{
		get { return _idleafterfire; }
	}

	public int coeffDivisor
	{
		get { return _coeffDivisor; }
	}

	public int penetratepower
	{
		get { return _penetratepower; }
	}

	public int penetratearm
	{
		get { return _penetratearm; }
	}

	public int sightType
	{
		get { return _sightType; }
	}

	/// <summary>
	/// Returns the stored array itself rather than a copy, so writing to its elements changes this
	/// row and any clone made by Copy.
	/// </summary>
	public int [] specialatt
	{
		get { return _specialatt; }
	}

	public int ballisticidle
	{
		get { return _ballisticidle; }
	}

	public int ballisticwalk
	{
		get { return _ballisticwalk; }
	}

	public int ballisticjump
	{
		get { return _ballisticjump; }
	}

	public int ballisticsquat
	{
		get { return _ballisticsquat; }
	}

	public float accuracy
	{
		get { return _accuracy; }
	}

	public float accuracydivisor
	{
		get { return _accuracydivisor; }
	}

	public float accuracymax
	{
		get { return _accuracymax; }
	}

	public float minaccuracy
	{
		get { return _minaccuracy; }
	}

	public int zinaccuracy1
	{
		get { return _zinaccuracy1; }
	}

	public int zinaccuracy2
	{
		get { return _zinaccuracy2; }
	}

	public float aimminrange
	{
		get { return _aimminrange; }
	}

	public float aimrange
	{
		get { return _aimrange; }
	}

	public float aimintensify
	{
		get { return _aimintensify; }
	}

	public float aimspeed
	{
		get { return _aimspeed; }
	}

	public int penetratelevel
	{
		get { return _penetratelevel; }
	}

	/// <summary>
	/// Like specialatt, hands out the stored array, so element writes are seen by every holder of
	/// this row or its clones.
	/// </summary>
	public int [] uavskill
	{
		get { return _uavskill; }
	}

	public int effectTargetType
	{
		get { return _effectTargetType; }
	}

	//To parse
	public override void Parse(XmlNode node) {
		// Each element is found as a child of node by XPath name, once to test and once to read.
		// An absent element leaves its field untouched, so reparsing an existing object keeps
		// earlier values for missing tags. int.Parse throws FormatException on empty or
		// non-numeric text, for example <damage></damage>, and OverflowException beyond the int
		// range.
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		
		if (node.SelectSingleNode("name") != null)
		{
			// The name is taken as raw InnerText, so an empty element sets an empty string rather
			// than keeping the old name.
			_name = node.SelectSingleNode("name").InnerText;
		}
		
		if (node.SelectSingleNode("damage") != null)
		{
			_damage = int.Parse(node.SelectSingleNode("damage").InnerText);
		}
		
		if (node.SelectSingleNode("weight") != null)
		{
			_weight = int.Parse(node.SelectSingleNode("weight").InnerText);
		}
		
		if (node.SelectSingleNode("range") != null)
		{
			_range = int.Parse(node.SelectSingleNode("range").InnerText);
		}
		
		if (node.SelectSingleNode("explosiontime") != null)
		{
			_explosiontime = int.Parse(node.SelectSingleNode("explosiontime").InnerText);
		}
		
		if (node.SelectSingleNode("fspeed") != null)
		{
			_fspeed = int.Parse(node.SelectSingleNode("fspeed").InnerText);
		}
		
		if (node.SelectSingleNode("fireNum") != null)
		{
			_fireNum = int.Parse(node.SelectSingleNode("fireNum").InnerText);
		}
		
		if (node.SelectSingleNode("iniclipnum") != null)
		{
			_iniclipnum = int.Parse(node.SelectSingleNode("iniclipnum").InnerText);
		}
		
		if (node.SelectSingleNode("sclipbnum") != null)
		{
			_sclipbnum = int.Parse(node.SelectSingleNode("sclipbnum").InnerText);
		}
		
		if (node.SelectSingleNode("maxclipnum") != null)
		{
			_maxclipnum = int.Parse(node.SelectSingleNode("maxclipnum").InnerText);
		}
		
		if (node.SelectSingleNode("reloadtime") != null)
		{
			_reloadtime = int.Parse(node.SelectSingleNode("reloadtime").InnerText);
		}
		
		if (node.SelectSingleNode("duration") != null)
		{
			_duration = int.Parse(node.SelectSingleNode("duration").InnerText);
		}
		
		if (node.SelectSingleNode("shotdecrease") != null)
		{
			_shotdecrease = int.Parse(node.SelectSingleNode("shotdecrease").InnerText);
		}
		
		if (node.SelectSingleNode("idleafterfire") != null)
		{
			_idleafterfire = int.Parse(node.SelectSingleNode("idleafterfire").InnerText);
		}
		
		if (node.SelectSingleNode("coeffDivisor") != null)
		{
			_coeffDivisor = int.Parse(node.SelectSingleNode("coeffDivisor").InnerText);
		}
		
		if (node.SelectSingleNode("penetratepower") != null)
		{
			_penetratepower = int.Parse(node.SelectSingleNode("penetratepower").InnerText);
		}
		
		if (node.SelectSingleNode("penetratearm") != null)
		{
			_penetratearm = int.Parse(node.SelectSingleNode("penetratearm").InnerText);
		}
		
		if (node.SelectSingleNode("sightType") != null)
		{
			_sightType = int.Parse(node.SelectSingleNode("sightType").InnerText);
		}
		
		if (node.SelectSingleNode("specialatt") != null)
		{
			// The element text goes through the inherited ParseToIntArr, and the array it returns
			// replaces any earlier one.
			_specialatt = ParseToIntArr(node.SelectSingleNode("specialatt").InnerText);
		}
		
		if (node.SelectSingleNode("ballisticidle") != null)
		{
			_ballisticidle = int.Parse(node.SelectSingleNode("ballisticidle").InnerText);
		}
		
		if (node.SelectSingleNode("ballisticwalk") != null)
		{
			_ballisticwalk = int.Parse(node.SelectSingleNode("ballisticwalk").InnerText);
		}
		
		if (node.SelectSingleNode("ballisticjump") != null)
		{
			_ballisticjump = int.Parse(node.SelectSingleNode("ballisticjump").InnerText);
		}
		
		if (node.SelectSingleNode("ballisticsquat") != null)
		{
			_ballisticsquat = int.Parse(node.SelectSingleNode("ballisticsquat").InnerText);
		}
		
		// float.Parse uses the invariant culture, so a value such as "0.5" reads the same on every
		// machine whatever its decimal separator.
		if (node.SelectSingleNode("accuracy") != null)
		{
			_accuracy = float.Parse(node.SelectSingleNode("accuracy").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("accuracydivisor") != null)
		{
			_accuracydivisor = float.Parse(node.SelectSingleNode("accuracydivisor").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("accuracymax") != null)
		{
			_accuracymax = float.Parse(node.SelectSingleNode("accuracymax").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("minaccuracy") != null)
		{
			_minaccuracy = float.Parse(node.SelectSingleNode("minaccuracy").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("zinaccuracy1") != null)
		{
			// zinaccuracy1 and zinaccuracy2 are read with int.Parse, unlike the float fields
			// around them, so text such as 1.5 throws here.
			_zinaccuracy1 = int.Parse(node.SelectSingleNode("zinaccuracy1").InnerText);
		}
		
		if (node.SelectSingleNode("zinaccuracy2") != null)
		{
			_zinaccuracy2 = int.Parse(node.SelectSingleNode("zinaccuracy2").InnerText);
		}
		
		if (node.SelectSingleNode("aimminrange") != null)
		{
			_aimminrange = float.Parse(node.SelectSingleNode("aimminrange").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("aimrange") != null)
		{
			_aimrange = float.Parse(node.SelectSingleNode("aimrange").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("aimintensify") != null)
		{
			_aimintensify = float.Parse(node.SelectSingleNode("aimintensify").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("aimspeed") != null)
		{
			_aimspeed = float.Parse(node.SelectSingleNode("aimspeed").InnerText, CultureInfo.InvariantCulture);
		}
		
		if (node.SelectSingleNode("penetratelevel") != null)
		{
			_penetratelevel = int.Parse(node.SelectSingleNode("penetratelevel").InnerText);
		}
		
		if (node.SelectSingleNode("uavskill") != null)
		{
			_uavskill = ParseToIntArr(node.SelectSingleNode("uavskill").InnerText);
		}
		
		if (node.SelectSingleNode("effectTargetType") != null)
		{
			_effectTargetType = int.Parse(node.SelectSingleNode("effectTargetType").InnerText);
		}
		
		// The base parse receives the same node only after every field here is set; an exception
		// from any field parse above means it never runs.
		base.Parse(node);
	}


	/// <summary>
	/// Copies each value straight from an EquipattributeScript. The cast throws
	/// InvalidCastException for any other type before any field changes. Unlike the XML path, every
	/// field is overwritten, even when the script holds zero or null.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		EquipattributeScript tmpNode = (EquipattributeScript)node;

		_id = tmpNode.id;
		_name = tmpNode.name;
		_damage = tmpNode.damage;
		_weight = tmpNode.weight;
		_range = tmpNode.range;
		_explosiontime = tmpNode.explosiontime;
		_fspeed = tmpNode.fspeed;
		_fireNum = tmpNode.fireNum;
		_iniclipnum = tmpNode.iniclipnum;
		_sclipbnum = tmpNode.sclipbnum;
		_maxclipnum = tmpNode.maxclipnum;
		_reloadtime = tmpNode.reloadtime;
		_duration = tmpNode.duration;
		_shotdecrease = tmpNode.shotdecrease;
		_idleafterfire = tmpNode.idleafterfire;
		_coeffDivisor = tmpNode.coeffDivisor;
		_penetratepower = tmpNode.penetratepower;
		_penetratearm = tmpNode.penetratearm;
		_sightType = tmpNode.sightType;
		// Arrays are assigned by reference, so this row and the script object share the same int
		// arrays afterwards.
		_specialatt = tmpNode.specialatt;
		_ballisticidle = tmpNode.ballisticidle;
		_ballisticwalk = tmpNode.ballisticwalk;
		_ballisticjump = tmpNode.ballisticjump;
		_ballisticsquat = tmpNode.ballisticsquat;
		_accuracy = tmpNode.accuracy;
		_accuracydivisor = tmpNode.accuracydivisor;
		_accuracymax = tmpNode.accuracymax;
		_minaccuracy = tmpNode.minaccuracy;
		_zinaccuracy1 = tmpNode.zinaccuracy1;
		_zinaccuracy2 = tmpNode.zinaccuracy2;
		_aimminrange = tmpNode.aimminrange;
		_aimrange = tmpNode.aimrange;
		_aimintensify = tmpNode.aimintensify;
		_aimspeed = tmpNode.aimspeed;
		_penetratelevel = tmpNode.penetratelevel;
		_uavskill = tmpNode.uavskill;
		_effectTargetType = tmpNode.effectTargetType;
		
		base.Parse(node);
	}

	public override string ToString()
	{
		// Formats through the getters. The two array fields are rendered by string.Format as their
		// type name (System.Int32[]), not their elements.
		return string.Format("Equipattribute:[,id={0},name={1},damage={2},weight={3},range={4},explosiontime={5},fspeed={6},fireNum={7},iniclipnum={8},sclipbnum={9},maxclipnum={10},reloadtime={11},duration={12},shotdecrease={13},idleafterfire={14},coeffDivisor={15},penetratepower={16},penetratearm={17},sightType={18},specialatt={19},ballisticidle={20},ballisticwalk={21},ballisticjump={22},ballisticsquat={23},accuracy={24},accuracydivisor={25},accuracymax={26},minaccuracy={27},zinaccuracy1={28},zinaccuracy2={29},aimminrange={30},aimrange={31},aimintensify={32},aimspeed={33},penetratelevel={34},uavskill={35},effectTargetType={36}]",id,name,damage,weight,range,explosiontime,fspeed,fireNum,iniclipnum,sclipbnum,maxclipnum,reloadtime,duration,shotdecrease,idleafterfire,coeffDivisor,penetratepower,penetratearm,sightType,specialatt,ballisticidle,ballisticwalk,ballisticjump,ballisticsquat,accuracy,accuracydivisor,accuracymax,minaccuracy,zinaccuracy1,zinaccuracy2,aimminrange,aimrange,aimintensify,aimspeed,penetratelevel,uavskill,effectTargetType);
	}

	public override void Clear() { 
	}

	/// <summary>
	/// MemberwiseClone copies each field's value or reference. The clone gets its own ints and
	/// floats, but _specialatt and _uavskill point at the same arrays as this object.
	/// </summary>
	public override object Copy() {
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Reads the layout CopyTo writes. A null argument returns with nothing changed, and a shorter
	/// array throws IndexOutOfRangeException partway, after earlier slots are already assigned.
	/// Unboxing needs exact types, so a boxed double or int in a float slot such as 24 throws
	/// InvalidCastException.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null)
			return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_damage = (int)obj[2];
		_weight = (int)obj[3];
		_range = (int)obj[4];
		_explosiontime = (int)obj[5];
		_fspeed = (int)obj[6];
		_fireNum = (int)obj[7];
		_iniclipnum = (int)obj[8];
		_sclipbnum = (int)obj[9];
		_maxclipnum = (int)obj[10];
		_reloadtime = (int)obj[11];
		_duration = (int)obj[12];
		_shotdecrease = (int)obj[13];
		_idleafterfire = (int)obj[14];
		_coeffDivisor = (int)obj[15];
		_penetratepower = (int)obj[16];
		_penetratearm = (int)obj[17];
		_sightType = (int)obj[18];
		// Casting a null slot to int[] succeeds and leaves the field null.
		_specialatt = (int[])obj[19];
		_ballisticidle = (int)obj[20];
		_ballisticwalk = (int)obj[21];
		_ballisticjump = (int)obj[22];
		_ballisticsquat = (int)obj[23];
		_accuracy = (float)obj[24];
		_accuracydivisor = (float)obj[25];
		_accuracymax = (float)obj[26];
		_minaccuracy = (float)obj[27];
		_zinaccuracy1 = (int)obj[28];
		_zinaccuracy2 = (int)obj[29];
		_aimminrange = (float)obj[30];
		_aimrange = (float)obj[31];
		_aimintensify = (float)obj[32];
		_aimspeed = (float)obj[33];
		_penetratelevel = (int)obj[34];
		_uavskill = (int[])obj[35];
		_effectTargetType = (int)obj[36];
	}

	public object[] CopyTo()
	{
		// Thirty-seven slots: 0 holds id, 1 holds name, and the rest follow the field declaration
		// order. The int arrays at 19 and 35 are stored as references, not copies.
		object[] obj = new object[37];
		obj[0] = this._id;
		obj[1] = this._name;
		obj[2] = this._damage;
		obj[3] = this._weight;
		obj[4] = this._range;
		obj[5] = this._explosiontime;
		obj[6] = this._fspeed;
		obj[7] = this._fireNum;
		obj[8] = this._iniclipnum;
		obj[9] = this._sclipbnum;
		obj[10] = this._maxclipnum;
		obj[11] = this._reloadtime;
		obj[12] = this._duration;
		obj[13] = this._shotdecrease;
		obj[14] = this._idleafterfire;
		obj[15] = this._coeffDivisor;
		obj[16] = this._penetratepower;
		obj[17] = this._penetratearm;
		obj[18] = this._sightType;
		obj[19] = this._specialatt;
		obj[20] = this._ballisticidle;
		obj[21] = this._ballisticwalk;
		obj[22] = this._ballisticjump;
		obj[23] = this._ballisticsquat;
		// Floats are boxed as float, the exact type CopyFrom unboxes at slots 24 to 27 and 30 to
		// 33.
		obj[24] = this._accuracy;
		obj[25] = this._accuracydivisor;
		obj[26] = this._accuracymax;
		obj[27] = this._minaccuracy;
		obj[28] = this._zinaccuracy1;
		obj[29] = this._zinaccuracy2;
		obj[30] = this._aimminrange;
		obj[31] = this._aimrange;
		obj[32] = this._aimintensify;
		obj[33] = this._aimspeed;
		obj[34] = this._penetratelevel;
		obj[35] = this._uavskill;
		obj[36] = this._effectTargetType;
		return obj;
	}
}
