/*
 * Holds one character definition as read-only properties, filled from one of three sources: an XML
 * element through Parse(XmlNode), a CharacterScript object through Parse(ScriptableBase), or a
 * 37-slot object array through CopyFrom. CopyTo writes the same 37 slots, so CopyFrom(a.CopyTo())
 * rebuilds a's values. Both Parse overloads set the fields first and call base.Parse last. The
 * four array fields are shared by reference with the source they came from, with any clone made by
 * Copy and with arrays taken from CopyTo.
 */
using System.Xml;
public class Character:XmlObject
{
		/// <summary>
		/// Only the two Parse overloads and CopyFrom write these fields. The properties below have
		/// getters only, so outside code can't change a loaded Character except through the arrays
		/// they return.
		/// </summary>
		private int _type;
		private string _picid;
		private string _modef;
		private string _modet;
		private string _materialf;
		private string _materialt;
		private string _anim;
		private int _height;
		private string[] _hitSound;
		private string[] _dieSound;
		private int _hp;
		private int _damage;
		private int _range;
		private int _reloadtime;
		private int _charSpeed;
		private int _value1;
		private int _data1;
		private int _cd1;
		private int _value2;
		private int _cd2;
		private int _hs_dur;
		private int _hs_val1;
		private int _hs_val2;
		private int _hs_val_min;
		private int _hs_cd;
		private int _jump;
		private int _hp_up;
		private int _lv_up;
		private int _kill_points;
		private int _vrcharSpeed;
		private int _vrjump;
		private int[] _specialatt;
		private int[] _skillid;
		private int _levlel;
		private int _group;



public Character ()
{
}
/// <summary>
/// id and name override base members and return the inherited _id and _name. Parse fills those from
/// the "id" and "name" elements or the script's id and name.
/// </summary>
public override int id {
		get {
				return this._id;
		}
}
public override string name {
		get {
				return this._name;
		}
}
public int type {
		get {
				return this._type;
		}
}
public string picid {
		get {
				return this._picid;
		}
}
public string modef {
		get {
				return this._modef;
		}
}
public string modet {
		get {
				return this._modet;
		}
}
public string materialf {
		get {
				return this._materialf;
		}
}
public string materialt {
		get {
				return this._materialt;
		}
}
public string anim {
		get {
				return this._anim;
		}
}
public int height {
		get {
				return this._height;
		}
}
/// <summary>
/// Returns the stored array itself, not a copy. Writing into it changes this Character and any
/// object that shares the array.
/// </summary>
public string[] hitSound {
		get {
				return this._hitSound;
		}
}
public string[] dieSound {
		get {
				return this._dieSound;
		}
}
public int hp {
		get {
				return this._hp;
		}
}
public int damage {
		get {
				return this._damage;
		}
}
public int range {
		get {
				return this._range;
		}
}
public int reloadtime {
		get {
				return this._reloadtime;
		}
}
public int charSpeed {
		get {
				return this._charSpeed;
		}
}
public int value1 {
		get {
				return this._value1;
		}
}
public int data1 {
		get {
				return this._data1;
		}
}
public int cd1 {
		get {
				return this._cd1;
		}
}
public int value2 {
		get {
				return this._value2;
		}
}
public int cd2 {
		get {
				return this._cd2;
		}
}
public int hs_dur {
		get {
				return this._hs_dur;
		}
}
public int hs_val1 {
		get {
				return this._hs_val1;
		}
}
public int hs_val2 {
		get {
				return this._hs_val2;
		}
}
public int hs_val_min {
		get {
				return this._hs_val_min;
		}
}
public int hs_cd {
		get {
				return this._hs_cd;
		}
}
public int jump {
		get {
				return this._jump;
		}
}
public int hp_up {
		get {
				return this._hp_up;
		}
}
public int lv_up {
		get {
				return this._lv_up;
		}
}
public int kill_points {
		get {
				return this._kill_points;
		}
}
public int vrcharSpeed {
		get {
				return this._vrcharSpeed;
		}
}
public int vrjump {
		get {
				return this._vrjump;
		}
}
public int[] specialatt {
		get {
				return this._specialatt;
		}
}
public int[] skillid {
		get {
				return this._skillid;
		}
}
public int levlel {
		get {
				return this._levlel;
		}
}
public int group {
		get {
				return this._group;
		}
}
/// <summary>
/// Each field is read from the child element of the same name. A field whose element is missing
/// keeps its current value: 0 or null on a new object, or whatever was there before if the object
/// is parsed again.
/// </summary>
public override void Parse(XmlNode node)
{
// int.Parse throws FormatException on empty or non-numeric text and OverflowException outside the
// int range. Either one stops the method part-way, with earlier fields already changed and
// base.Parse not yet called.
if(node.SelectSingleNode("id")!=null)
_id = int.Parse(node.SelectSingleNode("id").InnerText);
if(node.SelectSingleNode("name")!=null)
_name = node.SelectSingleNode("name").InnerText;
if(node.SelectSingleNode("type")!=null)
_type = int.Parse(node.SelectSingleNode("type").InnerText);
if(node.SelectSingleNode("picid")!=null)
_picid = node.SelectSingleNode("picid").InnerText;
if(node.SelectSingleNode("modef")!=null)
_modef = node.SelectSingleNode("modef").InnerText;
if(node.SelectSingleNode("modet")!=null)
_modet = node.SelectSingleNode("modet").InnerText;
if(node.SelectSingleNode("materialf")!=null)
_materialf = node.SelectSingleNode("materialf").InnerText;
if(node.SelectSingleNode("materialt")!=null)
_materialt = node.SelectSingleNode("materialt").InnerText;
if(node.SelectSingleNode("anim")!=null)
_anim = node.SelectSingleNode("anim").InnerText;
if(node.SelectSingleNode("height")!=null)
_height = int.Parse(node.SelectSingleNode("height").InnerText);
// The two sound lists go through the inherited ParseToStrArr, and specialatt and skillid go
// through ParseToIntArr. Each helper turns a single element's text into an array.
if(node.SelectSingleNode("hitSound")!=null)
_hitSound = ParseToStrArr(node.SelectSingleNode("hitSound").InnerText);
if(node.SelectSingleNode("dieSound")!=null)
_dieSound = ParseToStrArr(node.SelectSingleNode("dieSound").InnerText);
if(node.SelectSingleNode("hp")!=null)
_hp = int.Parse(node.SelectSingleNode("hp").InnerText);
if(node.SelectSingleNode("damage")!=null)
_damage = int.Parse(node.SelectSingleNode("damage").InnerText);
if(node.SelectSingleNode("range")!=null)
_range = int.Parse(node.SelectSingleNode("range").InnerText);
if(node.SelectSingleNode("reloadtime")!=null)
_reloadtime = int.Parse(node.SelectSingleNode("reloadtime").InnerText);
if(node.SelectSingleNode("charSpeed")!=null)
_charSpeed = int.Parse(node.SelectSingleNode("charSpeed").InnerText);
if(node.SelectSingleNode("value1")!=null)
_value1 = int.Parse(node.SelectSingleNode("value1").InnerText);
if(node.SelectSingleNode("data1")!=null)
_data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
if(node.SelectSingleNode("cd1")!=null)
_cd1 = int.Parse(node.SelectSingleNode("cd1").InnerText);
if(node.SelectSingleNode("value2")!=null)
_value2 = int.Parse(node.SelectSingleNode("value2").InnerText);
if(node.SelectSingleNode("cd2")!=null)
_cd2 = int.Parse(node.SelectSingleNode("cd2").InnerText);
if(node.SelectSingleNode("hs_dur")!=null)
_hs_dur = int.Parse(node.SelectSingleNode("hs_dur").InnerText);
if(node.SelectSingleNode("hs_val1")!=null)
_hs_val1 = int.Parse(node.SelectSingleNode("hs_val1").InnerText);
if(node.SelectSingleNode("hs_val2")!=null)
_hs_val2 = int.Parse(node.SelectSingleNode("hs_val2").InnerText);
if(node.SelectSingleNode("hs_val_min")!=null)
_hs_val_min = int.Parse(node.SelectSingleNode("hs_val_min").InnerText);
if(node.SelectSingleNode("hs_cd")!=null)
_hs_cd = int.Parse(node.SelectSingleNode("hs_cd").InnerText);
if(node.SelectSingleNode("jump")!=null)
_jump = int.Parse(node.SelectSingleNode("jump").InnerText);
if(node.SelectSingleNode("hp_up")!=null)
_hp_up = int.Parse(node.SelectSingleNode("hp_up").InnerText);
if(node.SelectSingleNode("lv_up")!=null)
_lv_up = int.Parse(node.SelectSingleNode("lv_up").InnerText);
if(node.SelectSingleNode("kill_points")!=null)
_kill_points = int.Parse(node.SelectSingleNode("kill_points").InnerText);
if(node.SelectSingleNode("vrcharSpeed")!=null)
_vrcharSpeed = int.Parse(node.SelectSingleNode("vrcharSpeed").InnerText);
if(node.SelectSingleNode("vrjump")!=null)
_vrjump = int.Parse(node.SelectSingleNode("vrjump").InnerText);
if(node.SelectSingleNode("specialatt")!=null)
_specialatt = ParseToIntArr(node.SelectSingleNode("specialatt").InnerText);
if(node.SelectSingleNode("skillid")!=null)
_skillid = ParseToIntArr(node.SelectSingleNode("skillid").InnerText);
if(node.SelectSingleNode("levlel")!=null)
_levlel = int.Parse(node.SelectSingleNode("levlel").InnerText);
if(node.SelectSingleNode("group")!=null)
_group = int.Parse(node.SelectSingleNode("group").InnerText);
// Runs after every field above is set, so the base class sees a fully loaded object.
base.Parse (node);
}
public override void Parse(ScriptableBase node)
{
		// The as cast gives null when node is not a CharacterScript, and the next line then throws
		// NullReferenceException. Unlike the XML path, this overload overwrites every field, with
		// no skipping.
		CharacterScript m_data=node as CharacterScript;
		_id = m_data.id;
		_name = m_data.name;
		_type = m_data.type;
		_picid = m_data.picid;
		_modef = m_data.modef;
		_modet = m_data.modet;
		_materialf = m_data.materialf;
		_materialt = m_data.materialt;
		_anim = m_data.anim;
		_height = m_data.height;
		// The array fields take the script's array instances. Later edits to those arrays on
		// either side show up on the other.
		_hitSound = m_data.hitSound;
		_dieSound = m_data.dieSound;
		_hp = m_data.hp;
		_damage = m_data.damage;
		_range = m_data.range;
		_reloadtime = m_data.reloadtime;
		_charSpeed = m_data.charSpeed;
		_value1 = m_data.value1;
		_data1 = m_data.data1;
		_cd1 = m_data.cd1;
		_value2 = m_data.value2;
		_cd2 = m_data.cd2;
		_hs_dur = m_data.hs_dur;
		_hs_val1 = m_data.hs_val1;
		_hs_val2 = m_data.hs_val2;
		_hs_val_min = m_data.hs_val_min;
		_hs_cd = m_data.hs_cd;
		_jump = m_data.jump;
		_hp_up = m_data.hp_up;
		_lv_up = m_data.lv_up;
		_kill_points = m_data.kill_points;
		_vrcharSpeed = m_data.vrcharSpeed;
		_vrjump = m_data.vrjump;
		_specialatt = m_data.specialatt;
		_skillid = m_data.skillid;
		_levlel = m_data.levlel;
		_group = m_data.group;
		base.Parse (node);
}
	public override string ToString()
	{
		// The placeholders {0} to {36} must match the order of the argument list. The four array
		// arguments are written as their type name, such as System.String[], not as their
		// elements.
		return string.Format("Character:[,id={0},name={1},type={2},picid={3},modef={4},modet={5},materialf={6},materialt={7},anim={8},height={9},hitSound={10},dieSound={11},hp={12},damage={13},range={14},reloadtime={15},charSpeed={16},value1={17},data1={18},cd1={19},value2={20},cd2={21},hs_dur={22},hs_val1={23},hs_val2={24},hs_val_min={25},hs_cd={26},jump={27},hp_up={28},lv_up={29},kill_points={30},vrcharSpeed={31},vrjump={32},specialatt={33},skillid={34},levlel={35},group={36}]",id,name,type,picid,modef,modet,materialf,materialt,anim,height,hitSound,dieSound,hp,damage,range,reloadtime,charSpeed,value1,data1,cd1,value2,cd2,hs_dur,hs_val1,hs_val2,hs_val_min,hs_cd,jump,hp_up,lv_up,kill_points,vrcharSpeed,vrjump,specialatt,skillid,levlel,group);
	}
	/// <summary>
	/// Does nothing, so calling it leaves every field as it was.
	/// </summary>
	public override void Clear()
	{
	}

	public override object Copy()
	{
		// MemberwiseClone is shallow. The clone gets its own int fields and string references but
		// shares hitSound, dieSound, specialatt and skillid with this object.
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Reads slot n as the field that CopyTo writes at slot n, so the 37-slot layout must be
	/// changed in both methods together. A null array returns with nothing changed. An array
	/// shorter than 37 throws IndexOutOfRangeException after the slots before it have already been
	/// assigned.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
			if(obj==null)return;
		// An (int) cast unboxes, so the slot must hold a boxed int. A null slot throws
		// NullReferenceException, and a boxed long or a string throws InvalidCastException. String
		// and array slots may be null.
		_id = (int)obj[0];
		_name = (string)obj[1];
		_type = (int)obj[2];
		_picid = (string)obj[3];
		_modef = (string)obj[4];
		_modet = (string)obj[5];
		_materialf = (string)obj[6];
		_materialt = (string)obj[7];
		_anim = (string)obj[8];
		_height = (int)obj[9];
		_hitSound = (string[])obj[10];
		_dieSound = (string[])obj[11];
		_hp = (int)obj[12];
		_damage = (int)obj[13];
		_range = (int)obj[14];
		_reloadtime = (int)obj[15];
		_charSpeed = (int)obj[16];
		_value1 = (int)obj[17];
		_data1 = (int)obj[18];
		_cd1 = (int)obj[19];
		_value2 = (int)obj[20];
		_cd2 = (int)obj[21];
		_hs_dur = (int)obj[22];
		_hs_val1 = (int)obj[23];
		_hs_val2 = (int)obj[24];
		_hs_val_min = (int)obj[25];
		_hs_cd = (int)obj[26];
		_jump = (int)obj[27];
		_hp_up = (int)obj[28];
		_lv_up = (int)obj[29];
		_kill_points = (int)obj[30];
		_vrcharSpeed = (int)obj[31];
		_vrjump = (int)obj[32];
		_specialatt = (int[])obj[33];
		_skillid = (int[])obj[34];
		_levlel = (int)obj[35];
		_group = (int)obj[36];
	}
	public object[] CopyTo()
	{
		// One slot per field, in declaration order. For example, hp goes to slot 12 and group to
		// slot 36. Ints are boxed; strings and arrays are stored by reference.
		object[] objs=new object[37];
		objs[0] = this._id;
		objs[1] = this._name;
		objs[2] = this._type;
		objs[3] = this._picid;
		objs[4] = this._modef;
		objs[5] = this._modet;
		objs[6] = this._materialf;
		objs[7] = this._materialt;
		objs[8] = this._anim;
		objs[9] = this._height;
		objs[10] = this._hitSound;
		objs[11] = this._dieSound;
		objs[12] = this._hp;
		objs[13] = this._damage;
		objs[14] = this._range;
		objs[15] = this._reloadtime;
		objs[16] = this._charSpeed;
		objs[17] = this._value1;
		objs[18] = this._data1;
		objs[19] = this._cd1;
		objs[20] = this._value2;
		objs[21] = this._cd2;
		objs[22] = this._hs_dur;
		objs[23] = this._hs_val1;
		objs[24] = this._hs_val2;
		objs[25] = this._hs_val_min;
		objs[26] = this._hs_cd;
		objs[27] = this._jump;
		objs[28] = this._hp_up;
		objs[29] = this._lv_up;
		objs[30] = this._kill_points;
		objs[31] = this._vrcharSpeed;
		objs[32] = this._vrjump;
		objs[33] = this._specialatt;
		objs[34] = this._skillid;
		objs[35] = this._levlel;
		objs[36] = this._group;
		return objs;
	}
}
