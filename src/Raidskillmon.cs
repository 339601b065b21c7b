/*
 * Holds one raid skill record of string, int and float settings and fills it from either of two
 * sources. An XML element's optional children each overwrite their own field, while a
 * RaidskillmonScript asset has all of its values copied. CopyTo and CopyFrom move the same twenty
 * fields through a positional object array, so the two must keep the same order, and Copy gives a
 * shallow clone. The ready_ group and the plain group hold parallel sets of anim, eff, bon, pos,
 * time_before and sound values, while the projectile strings, curvity and shake_radius stand
 * alone.
 */
using System.Xml;
using System.Globalization;
using UnityEngine;

public class Raidskillmon : XmlObject
{
	private string _ready_anim;

	private string _ready_eff;

	private string _ready_bon;

	private string _ready_pos;

	private int _ready_time_before;

	private string _ready_sound;

	private string _anim;

	private string _eff;

	private string _bon;

	private string _pos;

	private int _time_before;

	private string _sound;

	private string _projectile;

	private string _projectile_dead;

	private string _projectile_oripos;

	private string _projectile_orirot;

	private float _curvity;

	private float _shake_radius;

	public override int id => _id;

	public override string name => _name;

	public string ready_anim => _ready_anim;

	public string ready_eff => _ready_eff;

	public string ready_bon => _ready_bon;

	public string ready_pos => _ready_pos;

	public int ready_time_before => _ready_time_before;

	public string ready_sound => _ready_sound;

	public string anim => _anim;

	public string eff => _eff;

	public string bon => _bon;

	public string pos => _pos;

	public int time_before => _time_before;

	public string sound => _sound;

	public string projectile => _projectile;

	public string projectile_dead => _projectile_dead;

	public string projectile_oripos => _projectile_oripos;

	public string projectile_orirot => _projectile_orirot;

	public float curvity => _curvity;

	public float shake_radius => _shake_radius;

	/// <summary>
	/// Reads each child by name, and a missing child leaves its field at its prior value, so
	/// parsing a second node into a used object mixes old and new data. SelectSingleNode returns
	/// the first match, so when a child element is duplicated only the first copy is read.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			// int.Parse throws FormatException on text like "1.5" or empty text and
			// OverflowException past the Int32 range, which stops the parse with the earlier
			// fields already set.
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("ready_anim") != null)
		{
			_ready_anim = node.SelectSingleNode("ready_anim").InnerText;
		}
		if (node.SelectSingleNode("ready_eff") != null)
		{
			_ready_eff = node.SelectSingleNode("ready_eff").InnerText;
		}
		if (node.SelectSingleNode("ready_bon") != null)
		{
			_ready_bon = node.SelectSingleNode("ready_bon").InnerText;
		}
		if (node.SelectSingleNode("ready_pos") != null)
		{
			_ready_pos = node.SelectSingleNode("ready_pos").InnerText;
		}
		if (node.SelectSingleNode("ready_time_before") != null)
		{
			_ready_time_before = int.Parse(node.SelectSingleNode("ready_time_before").InnerText);
		}
		if (node.SelectSingleNode("ready_sound") != null)
		{
			_ready_sound = node.SelectSingleNode("ready_sound").InnerText;
		}
		if (node.SelectSingleNode("anim") != null)
		{
			_anim = node.SelectSingleNode("anim").InnerText;
		}
		if (node.SelectSingleNode("eff") != null)
		{
			_eff = node.SelectSingleNode("eff").InnerText;
		}
		if (node.SelectSingleNode("bon") != null)
		{
			_bon = node.SelectSingleNode("bon").InnerText;
		}
		if (node.SelectSingleNode("pos") != null)
		{
			_pos = node.SelectSingleNode("pos").InnerText;
		}
		if (node.SelectSingleNode("time_before") != null)
		{
			_time_before = int.Parse(node.SelectSingleNode("time_before").InnerText);
		}
		if (node.SelectSingleNode("sound") != null)
		{
			_sound = node.SelectSingleNode("sound").InnerText;
		}
		if (node.SelectSingleNode("projectile") != null)
		{
			_projectile = node.SelectSingleNode("projectile").InnerText;
		}
		if (node.SelectSingleNode("projectile_dead") != null)
		{
			_projectile_dead = node.SelectSingleNode("projectile_dead").InnerText;
		}
		if (node.SelectSingleNode("projectile_oripos") != null)
		{
			_projectile_oripos = node.SelectSingleNode("projectile_oripos").InnerText;
		}
		if (node.SelectSingleNode("projectile_orirot") != null)
		{
			_projectile_orirot = node.SelectSingleNode("projectile_orirot").InnerText;
		}
		// float.Parse uses the invariant culture, so "0.5" reads the same where the decimal
		// separator is a comma.
		if (node.SelectSingleNode("curvity") != null)
		{
			_curvity = float.Parse(node.SelectSingleNode("curvity").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("shake_radius") != null)
		{
			_shake_radius = float.Parse(node.SelectSingleNode("shake_radius").InnerText, CultureInfo.InvariantCulture);
		}
		base.Parse(node);
	}

	/// <summary>
	/// Unlike the XML path, this overwrites every field, even with null or zero. The cast throws
	/// InvalidCastException when node is not a RaidskillmonScript.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		RaidskillmonScript raidskillmonScript = (RaidskillmonScript)((ScriptableObject)node);
		_id = raidskillmonScript.id;
		_name = raidskillmonScript.name;
		_ready_anim = raidskillmonScript.ready_anim;
		_ready_eff = raidskillmonScript.ready_eff;
		_ready_bon = raidskillmonScript.ready_bon;
		_ready_pos = raidskillmonScript.ready_pos;
		_ready_time_before = raidskillmonScript.ready_time_before;
		_ready_sound = raidskillmonScript.ready_sound;
		_anim = raidskillmonScript.anim;
		_eff = raidskillmonScript.eff;
		_bon = raidskillmonScript.bon;
		_pos = raidskillmonScript.pos;
		_time_before = raidskillmonScript.time_before;
		_sound = raidskillmonScript.sound;
		_projectile = raidskillmonScript.projectile;
		_projectile_dead = raidskillmonScript.projectile_dead;
		_projectile_oripos = raidskillmonScript.projectile_oripos;
		_projectile_orirot = raidskillmonScript.projectile_orirot;
		_curvity = raidskillmonScript.curvity;
		_shake_radius = raidskillmonScript.shake_radius;
		base.Parse(node);
	}

	public override string ToString()
	{
		// The result starts with "[," before id, and floats are formatted with the current
		// culture, so 0.5 may print as "0,5".
		return $"Raidskillmon:[,id={id},name={name},ready_anim={ready_anim},ready_eff={ready_eff},ready_bon={ready_bon},ready_pos={ready_pos},ready_time_before={ready_time_before},ready_sound={ready_sound},anim={anim},eff={eff},bon={bon},pos={pos},time_before={time_before},sound={sound},projectile={projectile},projectile_dead={projectile_dead},projectile_oripos={projectile_oripos},projectile_orirot={projectile_orirot},curvity={curvity},shake_radius={shake_radius}]";
	}

	/// <summary>
	/// Nothing is reset, and every field keeps its value.
	/// </summary>
	public override void Clear()
	{
	}

	public override object Copy()
	{
		// MemberwiseClone copies every field into a new object, and all fields here are value
		// types or immutable strings, so the clone and the original change independently.
		return MemberwiseClone();
	}

	/// <summary>
	/// Slot order must match CopyTo, with id at 0, ready_time_before at 6, time_before at 12,
	/// curvity at 18 and shake_radius at 19. Unboxing needs the exact type, so a boxed double in
	/// slot 18 or a null in an int slot throws. An array shorter than 20 throws
	/// IndexOutOfRangeException after the earlier fields are written, and a null array changes
	/// nothing.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_id = (int)obj[0];
			_name = (string)obj[1];
			_ready_anim = (string)obj[2];
			_ready_eff = (string)obj[3];
			_ready_bon = (string)obj[4];
			_ready_pos = (string)obj[5];
			_ready_time_before = (int)obj[6];
			_ready_sound = (string)obj[7];
			_anim = (string)obj[8];
			_eff = (string)obj[9];
			_bon = (string)obj[10];
			_pos = (string)obj[11];
			_time_before = (int)obj[12];
			_sound = (string)obj[13];
			_projectile = (string)obj[14];
			_projectile_dead = (string)obj[15];
			_projectile_oripos = (string)obj[16];
			_projectile_orirot = (string)obj[17];
			_curvity = (float)obj[18];
			_shake_radius = (float)obj[19];
		}
	}

	public object[] CopyTo()
	{
		// Boxes the twenty fields in the order CopyFrom reads them, so CopyFrom(a.CopyTo()) gives
		// back a's values.
		object[] obj = new object[20]
		{
			_id,
			_name,
			_ready_anim,
			_ready_eff,
			_ready_bon,
			_ready_pos,
			_ready_time_before,
			_ready_sound,
			_anim,
			_eff,
			_bon,
			_pos,
			_time_before,
			_sound,
			_projectile,
			_projectile_dead,
			_projectile_oripos,
			_projectile_orirot,
			_curvity,
			_shake_radius
		};
		return obj;
	}
}
