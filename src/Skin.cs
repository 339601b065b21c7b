/*
 * Holds one skin record of display strings and sprite names, several integer category fields, two
 * mode strings, a gender code and a string array named source. It is filled from XML children or a
 * SkinScript asset and cloned shallowly by Copy. It is also exchanged through a seventeen-slot
 * object array that CopyTo and CopyFrom read in the same order.
 */
using System.Xml;
using UnityEngine;

public class Skin : XmlObject
{
	private string _description;

	private string _picid;

	private string _spriteid;

	private string _squareid;

	private string _squareid2;

	private int _classType;

	private int _subclass;

	private int _weaponsoft;

	private int _position;

	private int _serverclass;

	private int _quality;

	private string _mode1;

	private string _mode2;

	private int _gender;

	private string[] _source;

	public override int id => _id;

	public override string name => _name;

	public string description => _description;

	public string picid => _picid;

	public string spriteid => _spriteid;

	public string squareid => _squareid;

	public string squareid2 => _squareid2;

	public int classType => _classType;

	public int subclass => _subclass;

	public int weaponsoft => _weaponsoft;

	public int position => _position;

	public int serverclass => _serverclass;

	public int quality => _quality;

	public string mode1 => _mode1;

	public string mode2 => _mode2;

	public int gender => _gender;

	public string[] source => _source;

	/// <summary>
	/// Each child is optional and looked up by name, and an absent one keeps its earlier value. A
	/// non-integer in any numeric child makes int.Parse throw partway through.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("description") != null)
		{
			_description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("picid") != null)
		{
			_picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("spriteid") != null)
		{
			_spriteid = node.SelectSingleNode("spriteid").InnerText;
		}
		if (node.SelectSingleNode("squareid") != null)
		{
			_squareid = node.SelectSingleNode("squareid").InnerText;
		}
		if (node.SelectSingleNode("squareid2") != null)
		{
			_squareid2 = node.SelectSingleNode("squareid2").InnerText;
		}
		// The XML element is named class while the field is classType, and ToString prints it back
		// as class.
		if (node.SelectSingleNode("class") != null)
		{
			_classType = int.Parse(node.SelectSingleNode("class").InnerText);
		}
		if (node.SelectSingleNode("subclass") != null)
		{
			_subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft") != null)
		{
			_weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		}
		if (node.SelectSingleNode("position") != null)
		{
			_position = int.Parse(node.SelectSingleNode("position").InnerText);
		}
		if (node.SelectSingleNode("serverclass") != null)
		{
			_serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
		}
		if (node.SelectSingleNode("quality") != null)
		{
			_quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("mode1") != null)
		{
			_mode1 = node.SelectSingleNode("mode1").InnerText;
		}
		if (node.SelectSingleNode("mode2") != null)
		{
			_mode2 = node.SelectSingleNode("mode2").InnerText;
		}
		if (node.SelectSingleNode("gender") != null)
		{
			_gender = int.Parse(node.SelectSingleNode("gender").InnerText);
		}
		if (node.SelectSingleNode("source") != null)
		{
			// ParseToStrArr turns the text into the source array, and when the element is absent
			// _source stays null unless it was set earlier.
			_source = ParseToStrArr(node.SelectSingleNode("source").InnerText);
		}
		base.Parse(node);
	}

	/// <summary>
	/// Overwrites all seventeen fields including source, so a null array on the asset replaces a
	/// parsed one. The cast throws when node is not a SkinScript.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		SkinScript skinScript = (SkinScript)((ScriptableObject)node);
		_id = skinScript.id;
		_name = skinScript.name;
		_description = skinScript.description;
		_picid = skinScript.picid;
		_spriteid = skinScript.spriteid;
		_squareid = skinScript.squareid;
		_squareid2 = skinScript.squareid2;
		_classType = skinScript.classType;
		_subclass = skinScript.subclass;
		_weaponsoft = skinScript.weaponsoft;
		_position = skinScript.position;
		_serverclass = skinScript.serverclass;
		_quality = skinScript.quality;
		_mode1 = skinScript.mode1;
		_mode2 = skinScript.mode2;
		_gender = skinScript.gender;
		_source = skinScript.source;
		base.Parse(node);
	}

	public override string ToString()
	{
		// Interpolating the source array prints its type name, System.String[], not its elements.
		return $"Skin:[,id={id},name={name},description={description},picid={picid},spriteid={spriteid},squareid={squareid},squareid2={squareid2},class={classType},subclass={subclass},weaponsoft={weaponsoft},position={position},serverclass={serverclass},quality={quality},mode1={mode1},mode2={mode2},gender={gender},source={source}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		// MemberwiseClone copies the source array reference, so a clone and its original share one
		// array and a change to an element shows in both.
		return MemberwiseClone();
	}

	/// <summary>
	/// Slots 0, 7 to 12 and 15 must be boxed ints, and slot 16 must be a string[] or null. A
	/// shorter array throws after the earlier slots are written.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_id = (int)obj[0];
			_name = (string)obj[1];
			_description = (string)obj[2];
			_picid = (string)obj[3];
			_spriteid = (string)obj[4];
			_squareid = (string)obj[5];
			_squareid2 = (string)obj[6];
			_classType = (int)obj[7];
			_subclass = (int)obj[8];
			_weaponsoft = (int)obj[9];
			_position = (int)obj[10];
			_serverclass = (int)obj[11];
			_quality = (int)obj[12];
			_mode1 = (string)obj[13];
			_mode2 = (string)obj[14];
			_gender = (int)obj[15];
			_source = (string[])obj[16];
		}
	}

	public object[] CopyTo()
	{
		// Puts the source array reference itself at index 16, so a later change to one of its
		// elements shows through the returned array.
		object[] obj = new object[17]
		{
			_id,
			_name,
			_description,
			_picid,
			_spriteid,
			_squareid,
			_squareid2,
			_classType,
			_subclass,
			_weaponsoft,
			_position,
			_serverclass,
			_quality,
			_mode1,
			_mode2,
			_gender,
			_source
		};
		return obj;
	}
}
