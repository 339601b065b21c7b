/*
 * Holds one read-only record of a few dozen mostly integer values, plus several strings and two
 * arrays. The record is filled by one of two Parse overloads: from the child elements of an XML
 * node, or from a UavuiScript object. Both overloads set the fields first and call the base Parse
 * last. After that, the values are only read through get-only properties, printed by ToString,
 * cloned shallowly by Copy, or moved as a 48-slot positional object array through CopyTo and
 * CopyFrom, whose slot order must stay identical.
 */
using System.Xml;

/// <summary>
/// Derives from XmlObject, using its _id and _name fields, its ParseToStrArr and ParseToIntArr
/// helpers and its base Parse overloads. No setters are declared, so values change only through
/// Parse or CopyFrom.
/// </summary>
public class Uavui : XmlObject
{
	/// <summary>
	/// _icon is a string here, while Uibase keeps its own icon as an int; nothing in this code
	/// converts one into the other.
	/// </summary>
	private string _icon;
	private string _picid;
	private string _iconunm;
	private int _label;
	private int _serverclass;
	private int _weaponsoft;
	private int _position;
	private int _group;
	private int _rd;
	private string _grade;
	private int _quality;
	private int _advanced;
	private int _needlevel;
	private int _exhibition;
	private int _classtype;
	private int _level;
	private int _gold;
	private int _hurtplus;
	private int _hurtplusup;
	private int _hpplus;
	private int _hpplusup;
	private int _hurt;
	private int _hurtup;
	private int _hp;
	private int _hpup;
	private int _skill1;
	private int _skill2;
	private int _pvphp;
	private int _pvpdamage;
	private int _pvpweight;
	private int _pvpfspeed;
	private int _pvpuavhurt;
	private int _pvpuavhurtup;
	private int _pvpuavhp;
	private int _pvpuavhpup;
	private int _pvpskill1;
	private int _pvpskill2;
	private int _range;
	private int _rangeup;
	private int _maxclipnum;
	private int _maxclipnumup;
	/// <summary>
	/// _source and _moveaddress are the only array fields; Copy and CopyTo hand out these same
	/// array instances, so writing an element through one holder is seen by every other holder.
	/// </summary>
	private string[] _source;
	private int _preview;
	private int[] _moveaddress;
	private string _des;
	private string _video;

	/// <summary>
	/// id and name override the base properties as get-only and return the inherited _id and _name,
	/// which the Parse overloads and CopyFrom fill.
	/// </summary>
	public override int id
	{
		get
		{
			return this._id;
		}
	}

	public override string name
	{
		get
		{
			return this._name;
		}
	}

	public string icon
	{
		get
		{
			return this._icon;
		}
	}

	public string picid
	{
		get
		{
			return this._picid;
		}
	}

	public string iconunm
	{
		get
		{
			return this._iconunm;
		}
	}

	public int label
	{
		get
		{
			return this._label;
		}
	}

	public int serverclass
	{
		get
		{
			return this._serverclass;
		}
	}

	public int weaponsoft
	{
		get
		{
			return this._weaponsoft;
		}
	}

	public int position
	{
		get
		{
			return this._position;
		}
	}

	public int group
	{
		get
		{
			return this._group;
		}
	}

	public int rd
	{
		get
		{
			return this._rd;
		}
	}

	public string grade
	{
		get
		{
			return this._grade;
		}
	}

	public int quality
	{
		get
		{
			return this._quality;
		}
	}

	public int advanced
	{
		get
		{
			return this._advanced;
		}
	}

	public int needlevel
	{
		get
		{
			return this._needlevel;
		}
	}

	public int exhibition
	{
		get
		{
			return this._exhibition;
		}
	}

	public int classtype
	{
		get
		{
			return this._classtype;
		}
	}

	public int level
	{
		get
		{
			return this._level;
		}
	}

	public int gold
	{
		get
		{
			return this._gold;
		}
	}

	public int hurtplus
	{
		get
		{
			return this._hurtplus;
		}
	}

	public int hurtplusup
	{
		get
		{
			return this._hurtplusup;
		}
	}

	public int hpplus
	{
		get
		{
			return this._hpplus;
		}
	}

	public int hpplusup
	{
		get
		{
			return this._hpplusup;
		}
	}

	public int hurt
	{
		get
		{
			return this._hurt;
		}
	}

	public int hurtup
	{
		get
		{
			return this._hurtup;
		}
	}

	public int hp
	{
		get
		{
			return this._hp;
		}
	}

	public int hpup
	{
		get
		{
			return this._hpup;
		}
	}

	public int skill1
	{
		get
		{
			return this._skill1;
		}
	}

	public int skill2
	{
		get
		{
			return this._skill2;
		}
	}

	public int pvphp
	{
		get
		{
			return this._pvphp;
		}
	}

	public int pvpdamage
	{
		get
		{
			return this._pvpdamage;
		}
	}

	public int pvpweight
	{
		get
		{
			return this._pvpweight;
		}
	}

	public int pvpfspeed
	{
		get
		{
			return this._pvpfspeed;
		}
	}

	public int pvpuavhurt
	{
		get
		{
			return this._pvpuavhurt;
		}
	}

	public int pvpuavhurtup
	{
		get
		{
			return this._pvpuavhurtup;
		}
	}

	public int pvpuavhp
	{
		get
		{
			return this._pvpuavhp;
		}
	}

	public int pvpuavhpup
	{
		get
		{
			return this._pvpuavhpup;
		}
	}

	public int pvpskill1
	{
		get
		{
			return this._pvpskill1;
		}
	}

	public int pvpskill2
	{
		get
		{
			return this._pvpskill2;
		}
	}

	public int range
	{
		get
		{
			return this._range;
		}
	}

	public int rangeup
	{
		get
		{
			return this._rangeup;
		}
	}

	public int maxclipnum
	{
		get
		{
			return this._maxclipnum;
		}
	}

	public int maxclipnumup
	{
		get
		{
			return this._maxclipnumup;
		}
	}

	/// <summary>
	/// Returns the stored array itself, so a caller that writes into it changes this record and any
	/// clone sharing it.
	/// </summary>
	public string[] source
	{
		get
		{
			return this._source;
		}
	}

	public int preview
	{
		get
		{
			return this._preview;
		}
	}

	public int[] moveaddress
	{
		get
		{
			return this._moveaddress;
		}
	}

	public string des
	{
		get
		{
			return this._des;
		}
	}

	public string video
	{
		get
		{
			return this._video;
		}
	}

	/// <summary>
	/// Looks up each field by child element name, and the first matching child wins if an element
	/// is duplicated. A missing element leaves its field as it was (0 or null on a new object), so
	/// parsing a second node into the same instance can mix values from both. Each lookup runs
	/// twice: once for the null test and once to read InnerText.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			// int.Parse accepts surrounding whitespace and a sign, so <id> 7 </id> gives 7. Empty
			// text or 3000000000 throws, leaving earlier fields already overwritten and base.Parse
			// never reached.
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this._name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("icon") != null)
		{
			// String fields take InnerText as is, so an empty element stores an empty string
			// rather than null, and any whitespace is kept.
			this._icon = node.SelectSingleNode("icon").InnerText;
		}
		if (node.SelectSingleNode("picid") != null)
		{
			this._picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("iconunm") != null)
		{
			this._iconunm = node.SelectSingleNode("iconunm").InnerText;
		}
		// A decimal such as 1.5 throws FormatException instead of being rounded, and a negative
		// value such as -5 is stored as given, since no range check is applied to any integer
		// field.
		if (node.SelectSingleNode("label") != null)
		{
			this._label = int.Parse(node.SelectSingleNode("label").InnerText);
		}
		if (node.SelectSingleNode("serverclass") != null)
		{
			this._serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft") != null)
		{
			this._weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		}
		if (node.SelectSingleNode("position") != null)
		{
			this._position = int.Parse(node.SelectSingleNode("position").InnerText);
		}
		if (node.SelectSingleNode("group") != null)
		{
			this._group = int.Parse(node.SelectSingleNode("group").InnerText);
		}
		if (node.SelectSingleNode("rd") != null)
		{
			this._rd = int.Parse(node.SelectSingleNode("rd").InnerText);
		}
		if (node.SelectSingleNode("grade") != null)
		{
			this._grade = node.SelectSingleNode("grade").InnerText;
		}
		if (node.SelectSingleNode("quality") != null)
		{
			this._quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("advanced") != null)
		{
			this._advanced = int.Parse(node.SelectSingleNode("advanced").InnerText);
		}
		if (node.SelectSingleNode("needlevel") != null)
		{
			this._needlevel = int.Parse(node.SelectSingleNode("needlevel").InnerText);
		}
		if (node.SelectSingleNode("exhibition") != null)
		{
			this._exhibition = int.Parse(node.SelectSingleNode("exhibition").InnerText);
		}
		if (node.SelectSingleNode("classtype") != null)
		{
			this._classtype = int.Parse(node.SelectSingleNode("classtype").InnerText);
		}
		if (node.SelectSingleNode("level") != null)
		{
			this._level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if (node.SelectSingleNode("gold") != null)
		{
			this._gold = int.Parse(node.SelectSingleNode("gold").InnerText);
		}
		// Each stat and its up counterpart come from separate elements and are read independently;
		// neither is derived from the other here.
		if (node.SelectSingleNode("hurtplus") != null)
		{
			this._hurtplus = int.Parse(node.SelectSingleNode("hurtplus").InnerText);
		}
		if (node.SelectSingleNode("hurtplusup") != null)
		{
			this._hurtplusup = int.Parse(node.SelectSingleNode("hurtplusup").InnerText);
		}
		if (node.SelectSingleNode("hpplus") != null)
		{
			this._hpplus = int.Parse(node.SelectSingleNode("hpplus").InnerText);
		}
		if (node.SelectSingleNode("hpplusup") != null)
		{
			this._hpplusup = int.Parse(node.SelectSingleNode("hpplusup").InnerText);
		}
		if (node.SelectSingleNode("hurt") != null)
		{
			this._hurt = int.Parse(node.SelectSingleNode("hurt").InnerText);
		}
		if (node.SelectSingleNode("hurtup") != null)
		{
			this._hurtup = int.Parse(node.SelectSingleNode("hurtup").InnerText);
		}
		if (node.SelectSingleNode("hp") != null)
		{
			this._hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		}
		if (node.SelectSingleNode("hpup") != null)
		{
			this._hpup = int.Parse(node.SelectSingleNode("hpup").InnerText);
		}
		if (node.SelectSingleNode("skill1") != null)
		{
			this._skill1 = int.Parse(node.SelectSingleNode("skill1").InnerText);
		}
		if (node.SelectSingleNode("skill2") != null)
		{
			this._skill2 = int.Parse(node.SelectSingleNode("skill2").InnerText);
		}
		// The pvp-prefixed values are distinct elements from hurt, hp and the skills above, so one
		// being present does not fill the other.
		if (node.SelectSingleNode("pvphp") != null)
		{
			this._pvphp = int.Parse(node.SelectSingleNode("pvphp").InnerText);
		}
		if (node.SelectSingleNode("pvpdamage") != null)
		{
			this._pvpdamage = int.Parse(node.SelectSingleNode("pvpdamage").InnerText);
		}
		if (node.SelectSingleNode("pvpweight") != null)
		{
			this._pvpweight = int.Parse(node.SelectSingleNode("pvpweight").InnerText);
		}
		if (node.SelectSingleNode("pvpfspeed") != null)
		{
			this._pvpfspeed = int.Parse(node.SelectSingleNode("pvpfspeed").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhurt") != null)
		{
			this._pvpuavhurt = int.Parse(node.SelectSingleNode("pvpuavhurt").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhurtup") != null)
		{
			this._pvpuavhurtup = int.Parse(node.SelectSingleNode("pvpuavhurtup").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhp") != null)
		{
			this._pvpuavhp = int.Parse(node.SelectSingleNode("pvpuavhp").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhpup") != null)
		{
			this._pvpuavhpup = int.Parse(node.SelectSingleNode("pvpuavhpup").InnerText);
		}
		if (node.SelectSingleNode("pvpskill1") != null)
		{
			this._pvpskill1 = int.Parse(node.SelectSingleNode("pvpskill1").InnerText);
		}
		if (node.SelectSingleNode("pvpskill2") != null)
		{
			this._pvpskill2 = int.Parse(node.SelectSingleNode("pvpskill2").InnerText);
		}
		if (node.SelectSingleNode("range") != null)
		{
			this._range = int.Parse(node.SelectSingleNode("range").InnerText);
		}
		if (node.SelectSingleNode("rangeup") != null)
		{
			this._rangeup = int.Parse(node.SelectSingleNode("rangeup").InnerText);
		}
		if (node.SelectSingleNode("maxclipnum") != null)
		{
			this._maxclipnum = int.Parse(node.SelectSingleNode("maxclipnum").InnerText);
		}
		if (node.SelectSingleNode("maxclipnumup") != null)
		{
			this._maxclipnumup = int.Parse(node.SelectSingleNode("maxclipnumup").InnerText);
		}
		// ParseToStrArr and ParseToIntArr in XmlObject turn the element text into the array
		// fields; how the text is split is decided there.
		if (node.SelectSingleNode("source") != null)
		{
			this._source = base.ParseToStrArr(node.SelectSingleNode("source").InnerText);
		}
		if (node.SelectSingleNode("preview") != null)
		{
			this._preview = int.Parse(node.SelectSingleNode("preview").InnerText);
		}
		// When moveaddress is absent on a new object, _moveaddress stays null, so readers of the
		// moveaddress property must handle null.
		if (node.SelectSingleNode("moveaddress") != null)
		{
			this._moveaddress = base.ParseToIntArr(node.SelectSingleNode("moveaddress").InnerText);
		}
		// des and video are read last, so a failure in any earlier int.Parse leaves them at their
		// previous values.
		if (node.SelectSingleNode("des") != null)
		{
			this._des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("video") != null)
		{
			this._video = node.SelectSingleNode("video").InnerText;
		}
		// Runs after every field above is set, so the base parsing sees this record already
		// filled; an exception above prevents it from running.
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast throws InvalidCastException for any other ScriptableBase type; a null node
		// passes the cast and then fails on the first member read.
		UavuiScript uavuiScript = (UavuiScript)node;
		// Unlike the XML overload, this overwrites every field with no presence check, including
		// with 0 or null, so no value from an earlier parse survives.
		this._id = uavuiScript.id;
		this._name = uavuiScript.name;
		this._icon = uavuiScript.icon;
		this._picid = uavuiScript.picid;
		this._iconunm = uavuiScript.iconunm;
		this._label = uavuiScript.label;
		this._serverclass = uavuiScript.serverclass;
		this._weaponsoft = uavuiScript.weaponsoft;
		this._position = uavuiScript.position;
		this._group = uavuiScript.group;
		this._rd = uavuiScript.rd;
		this._grade = uavuiScript.grade;
		this._quality = uavuiScript.quality;
		this._advanced = uavuiScript.advanced;
		this._needlevel = uavuiScript.needlevel;
		this._exhibition = uavuiScript.exhibition;
		this._classtype = uavuiScript.classtype;
		this._level = uavuiScript.level;
		this._gold = uavuiScript.gold;
		this._hurtplus = uavuiScript.hurtplus;
		this._hurtplusup = uavuiScript.hurtplusup;
		this._hpplus = uavuiScript.hpplus;
		this._hpplusup = uavuiScript.hpplusup;
		this._hurt = uavuiScript.hurt;
		this._hurtup = uavuiScript.hurtup;
		this._hp = uavuiScript.hp;
		this._hpup = uavuiScript.hpup;
		this._skill1 = uavuiScript.skill1;
		this._skill2 = uavuiScript.skill2;
		this._pvphp = uavuiScript.pvphp;
		this._pvpdamage = uavuiScript.pvpdamage;
		this._pvpweight = uavuiScript.pvpweight;
		this._pvpfspeed = uavuiScript.pvpfspeed;
		this._pvpuavhurt = uavuiScript.pvpuavhurt;
		this._pvpuavhurtup = uavuiScript.pvpuavhurtup;
		this._pvpuavhp = uavuiScript.pvpuavhp;
		this._pvpuavhpup = uavuiScript.pvpuavhpup;
		this._pvpskill1 = uavuiScript.pvpskill1;
		this._pvpskill2 = uavuiScript.pvpskill2;
		this._range = uavuiScript.range;
		this._rangeup = uavuiScript.rangeup;
		this._maxclipnum = uavuiScript.maxclipnum;
		this._maxclipnumup = uavuiScript.maxclipnumup;
		this._source = uavuiScript.source;
		this._preview = uavuiScript.preview;
		this._moveaddress = uavuiScript.moveaddress;
		this._des = uavuiScript.des;
		this._video = uavuiScript.video;
		base.Parse(node);
	}

	/// <summary>
	/// Placeholders 0 to 47 follow the same order as CopyTo. The two arrays print as their type
	/// names (System.String[] and System.Int32[]) rather than their elements, and null strings
	/// print as empty.
	/// </summary>
	public override string ToString()
	{
		return string.Format("Uavui:[,id={0},name={1},icon={2},picid={3},iconunm={4},label={5},serverclass={6},weaponsoft={7},position={8},group={9},rd={10},grade={11},quality={12},advanced={13},needlevel={14},exhibition={15},classtype={16},level={17},gold={18},hurtplus={19},hurtplusup={20},hpplus={21},hpplusup={22},hurt={23},hurtup={24},hp={25},hpup={26},skill1={27},skill2={28},pvphp={29},pvpdamage={30},pvpweight={31},pvpfspeed={32},pvpuavhurt={33},pvpuavhurtup={34},pvpuavhp={35},pvpuavhpup={36},pvpskill1={37},pvpskill2={38},range={39},rangeup={40},maxclipnum={41},maxclipnumup={42},source={43},preview={44},moveaddress={45},des={46},video={47}]", new object[]
		{
			this.id,
			this.name,
			this.icon,
			this.picid,
			this.iconunm,
			this.label,
			this.serverclass,
			this.weaponsoft,
			this.position,
			this.group,
			this.rd,
			this.grade,
			this.quality,
			this.advanced,
			this.needlevel,
			this.exhibition,
			this.classtype,
			this.level,
			this.gold,
			this.hurtplus,
			this.hurtplusup,
			this.hpplus,
			this.hpplusup,
			this.hurt,
			this.hurtup,
			this.hp,
			this.hpup,
			this.skill1,
			this.skill2,
			this.pvphp,
			this.pvpdamage,
			this.pvpweight,
			this.pvpfspeed,
			this.pvpuavhurt,
			this.pvpuavhurtup,
			this.pvpuavhp,
			this.pvpuavhpup,
			this.pvpskill1,
			this.pvpskill2,
			this.range,
			this.rangeup,
			this.maxclipnum,
			this.maxclipnumup,
			this.source,
			this.preview,
			this.moveaddress,
			this.des,
			this.video
		});
	}

	public override void Clear()
	{
	}

	/// <summary>
	/// MemberwiseClone copies each field value, so the ints become independent while the strings
	/// and both arrays are shared by reference with the clone; the strings cannot change, but the
	/// arrays can.
	/// </summary>
	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Reads slots by fixed position in the CopyTo order, so the array needs at least 48 entries; a
	/// shorter one throws IndexOutOfRangeException after the earlier fields are already assigned. A
	/// null array returns with nothing changed.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null)
		{
			return;
		}
		// Unboxing with (int) needs a boxed int exactly: a boxed long such as 5L, or a null slot,
		// throws, while the string and array slots accept null.
		this._id = (int)obj[0];
		this._name = (string)obj[1];
		this._icon = (string)obj[2];
		this._picid = (string)obj[3];
		this._iconunm = (string)obj[4];
		this._label = (int)obj[5];
		this._serverclass = (int)obj[6];
		this._weaponsoft = (int)obj[7];
		this._position = (int)obj[8];
		this._group = (int)obj[9];
		this._rd = (int)obj[10];
		this._grade = (string)obj[11];
		this._quality = (int)obj[12];
		this._advanced = (int)obj[13];
		this._needlevel = (int)obj[14];
		this._exhibition = (int)obj[15];
		this._classtype = (int)obj[16];
		this._level = (int)obj[17];
		this._gold = (int)obj[18];
		this._hurtplus = (int)obj[19];
		this._hurtplusup = (int)obj[20];
		this._hpplus = (int)obj[21];
		this._hpplusup = (int)obj[22];
		this._hurt = (int)obj[23];
		this._hurtup = (int)obj[24];
		this._hp = (int)obj[25];
		this._hpup = (int)obj[26];
		this._skill1 = (int)obj[27];
		this._skill2 = (int)obj[28];
		this._pvphp = (int)obj[29];
		this._pvpdamage = (int)obj[30];
		this._pvpweight = (int)obj[31];
		this._pvpfspeed = (int)obj[32];
		this._pvpuavhurt = (int)obj[33];
		this._pvpuavhurtup = (int)obj[34];
		this._pvpuavhp = (int)obj[35];
		this._pvpuavhpup = (int)obj[36];
		this._pvpskill1 = (int)obj[37];
		this._pvpskill2 = (int)obj[38];
		this._range = (int)obj[39];
		this._rangeup = (int)obj[40];
		this._maxclipnum = (int)obj[41];
		this._maxclipnumup = (int)obj[42];
		// Array slots are stored as the same instances that the caller passed, not copies.
		this._source = (string[])obj[43];
		this._preview = (int)obj[44];
		this._moveaddress = (int[])obj[45];
		this._des = (string)obj[46];
		// After this last slot the method ends without calling base.Parse, unlike both Parse
		// overloads.
		this._video = (string)obj[47];
	}

	public object[] CopyTo()
	{
		// Boxes each int into a new object and returns slots 0 to 47 in field order, with id at 0
		// and video at 47, so CopyFrom(x.CopyTo()) restores every field declared here.
		return new object[]
		{
			this._id,
			this._name,
			this._icon,
			this._picid,
			this._iconunm,
			this._label,
			this._serverclass,
			this._weaponsoft,
			this._position,
			this._group,
			this._rd,
			this._grade,
			this._quality,
			this._advanced,
			this._needlevel,
			this._exhibition,
			this._classtype,
			this._level,
			this._gold,
			this._hurtplus,
			this._hurtplusup,
			this._hpplus,
			this._hpplusup,
			this._hurt,
			this._hurtup,
			this._hp,
			this._hpup,
			this._skill1,
			this._skill2,
			this._pvphp,
			this._pvpdamage,
			this._pvpweight,
			this._pvpfspeed,
			this._pvpuavhurt,
			this._pvpuavhurtup,
			this._pvpuavhp,
			this._pvpuavhpup,
			this._pvpskill1,
			this._pvpskill2,
			this._range,
			this._rangeup,
			this._maxclipnum,
			this._maxclipnumup,
			this._source,
			this._preview,
			this._moveaddress,
			this._des,
			this._video
		};
	}
}
