/*
 * Loads one record with many fields from XML. Text fields take InnerText as it is, numeric fields
 * go through int.Parse, and four list-valued fields go through ParseToStrArr or ParseToIntArr.
 * Parse walks the elements in declaration order and skips any that are absent, so one node may
 * update only some fields of an existing instance. ToString then formats all 37 values into one
 * line.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class CharacterScript : ScriptableBase
{
	public int id;
	/// <summary>
	/// Text fields such as name and the model and material strings keep InnerText unchanged,
	/// including any spaces inside the element.
	/// </summary>
	public string name;
	public int type;
	public string picid;
	public string modef;
	public string modet;
	public string materialf;
	public string materialt;
	public string anim;
	public int height;
	/// <summary>
	/// hitSound and dieSound are filled by ParseToStrArr from the element's text and stay null when
	/// the element is missing, so readers must check for null before indexing.
	/// </summary>
	public string[] hitSound;
	public string[] dieSound;
	public int hp;
	public int damage;
	public int range;
	public int reloadtime;
	public int charSpeed;
	public int value1;
	public int data1;
	public int cd1;
	public int value2;
	public int cd2;
	public int hs_dur;
	public int hs_val1;
	public int hs_val2;
	public int hs_val_min;
	public int hs_cd;
	public int jump;
	public int hp_up;
	public int lv_up;
	public int kill_points;
	public int vrcharSpeed;
	public int vrjump;
	/// <summary>
	/// specialatt and skillid are built by ParseToIntArr. Like the string arrays they stay null if
	/// their elements are absent, and a new array replaces the earlier reference instead of being
	/// merged with it.
	/// </summary>
	public int[] specialatt;
	public int[] skillid;
	public int levlel;
	public int group;

	public CharacterScript()
	{
	}
	/// <summary>
	/// Each value is looked up twice, once for the null test and once for InnerText, and both calls
	/// return the same first matching child. InnerText joins the text of all descendants, so markup
	/// inside an element still reaches int.Parse as plain text. Any int.Parse failure, such as
	/// "12.5" or a value above 2147483647, throws and stops the remaining elements from being read.
	/// </summary>
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		if(node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}

		if(node.SelectSingleNode("type") != null)
		{
			type = int.Parse(node.SelectSingleNode("type").InnerText);
		}

		if(node.SelectSingleNode("picid") != null)
		{
			picid = node.SelectSingleNode("picid").InnerText;
		}

		if(node.SelectSingleNode("modef") != null)
		{
			modef = node.SelectSingleNode("modef").InnerText;
		}

		if(node.SelectSingleNode("modet") != null)
		{
			modet = node.SelectSingleNode("modet").InnerText;
		}

		if(node.SelectSingleNode("materialf") != null)
		{
			materialf = node.SelectSingleNode("materialf").InnerText;
		}

		if(node.SelectSingleNode("materialt") != null)
		{
			materialt = node.SelectSingleNode("materialt").InnerText;
		}

		if(node.SelectSingleNode("anim") != null)
		{
			anim = node.SelectSingleNode("anim").InnerText;
		}

		if(node.SelectSingleNode("height") != null)
		{
			height = int.Parse(node.SelectSingleNode("height").InnerText);
		}

		if(node.SelectSingleNode("hitSound") != null)
		{
			hitSound = ParseToStrArr(node.SelectSingleNode("hitSound").InnerText);
		}

		if(node.SelectSingleNode("dieSound") != null)
		{
			dieSound = ParseToStrArr(node.SelectSingleNode("dieSound").InnerText);
		}

		if(node.SelectSingleNode("hp") != null)
		{
			hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		}

		if(node.SelectSingleNode("damage") != null)
		{
			damage = int.Parse(node.SelectSingleNode("damage").InnerText);
		}

		if(node.SelectSingleNode("range") != null)
		{
			range = int.Parse(node.SelectSingleNode("range").InnerText);
		}

		if(node.SelectSingleNode("reloadtime") != null)
		{
			reloadtime = int.Parse(node.SelectSingleNode("reloadtime").InnerText);
		}

		if(node.SelectSingleNode("charSpeed") != null)
		{
			charSpeed = int.Parse(node.SelectSingleNode("charSpeed").InnerText);
		}

		if(node.SelectSingleNode("value1") != null)
		{
			value1 = int.Parse(node.SelectSingleNode("value1").InnerText);
		}

		if(node.SelectSingleNode("data1") != null)
		{
			data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		}

		if(node.SelectSingleNode("cd1") != null)
		{
			cd1 = int.Parse(node.SelectSingleNode("cd1").InnerText);
		}

		if(node.SelectSingleNode("value2") != null)
		{
			value2 = int.Parse(node.SelectSingleNode("value2").InnerText);
		}

		if(node.SelectSingleNode("cd2") != null)
		{
			cd2 = int.Parse(node.SelectSingleNode("cd2").InnerText);
		}

		if(node.SelectSingleNode("hs_dur") != null)
		{
			hs_dur = int.Parse(node.SelectSingleNode("hs_dur").InnerText);
		}

		if(node.SelectSingleNode("hs_val1") != null)
		{
			hs_val1 = int.Parse(node.SelectSingleNode("hs_val1").InnerText);
		}

		if(node.SelectSingleNode("hs_val2") != null)
		{
			hs_val2 = int.Parse(node.SelectSingleNode("hs_val2").InnerText);
		}

		if(node.SelectSingleNode("hs_val_min") != null)
		{
			hs_val_min = int.Parse(node.SelectSingleNode("hs_val_min").InnerText);
		}

		if(node.SelectSingleNode("hs_cd") != null)
		{
			hs_cd = int.Parse(node.SelectSingleNode("hs_cd").InnerText);
		}

		if(node.SelectSingleNode("jump") != null)
		{
			jump = int.Parse(node.SelectSingleNode("jump").InnerText);
		}

		if(node.SelectSingleNode("hp_up") != null)
		{
			hp_up = int.Parse(node.SelectSingleNode("hp_up").InnerText);
		}

		if(node.SelectSingleNode("lv_up") != null)
		{
			lv_up = int.Parse(node.SelectSingleNode("lv_up").InnerText);
		}

		if(node.SelectSingleNode("kill_points") != null)
		{
			kill_points = int.Parse(node.SelectSingleNode("kill_points").InnerText);
		}

		if(node.SelectSingleNode("vrcharSpeed") != null)
		{
			vrcharSpeed = int.Parse(node.SelectSingleNode("vrcharSpeed").InnerText);
		}

		if(node.SelectSingleNode("vrjump") != null)
		{
			vrjump = int.Parse(node.SelectSingleNode("vrjump").InnerText);
		}

		// A missing specialatt or skillid element keeps the previous array, which on a reused
		// instance comes from an earlier record.
		if(node.SelectSingleNode("specialatt") != null)
		{
			specialatt = ParseToIntArr(node.SelectSingleNode("specialatt").InnerText);
		}

		if(node.SelectSingleNode("skillid") != null)
		{
			skillid = ParseToIntArr(node.SelectSingleNode("skillid").InnerText);
		}

		// levlel is read from an element spelled exactly "levlel", so XML that spells it another
		// way leaves this field unset.
		if(node.SelectSingleNode("levlel") != null)
		{
			levlel = int.Parse(node.SelectSingleNode("levlel").InnerText);
		}

		if(node.SelectSingleNode("group") != null)
		{
			group = int.Parse(node.SelectSingleNode("group").InnerText);
		}

	}





	/// <summary>
	/// Arrays are formatted by their own ToString, so hitSound or specialatt appear as type names
	/// such as System.String[] or System.Int32[] rather than as their contents, and null fields
	/// print as empty text.
	/// </summary>
	public override string ToString()
	{
		return string.Format("CharacterScript:[,id={0},name={1},type={2},picid={3},modef={4},modet={5},materialf={6},materialt={7},anim={8},height={9},hitSound={10},dieSound={11},hp={12},damage={13},range={14},reloadtime={15},charSpeed={16},value1={17},data1={18},cd1={19},value2={20},cd2={21},hs_dur={22},hs_val1={23},hs_val2={24},hs_val_min={25},hs_cd={26},jump={27},hp_up={28},lv_up={29},kill_points={30},vrcharSpeed={31},vrjump={32},specialatt={33},skillid={34},levlel={35},group={36}]", id, name, type, picid, modef, modet, materialf, materialt, anim, height, hitSound, dieSound, hp, damage, range, reloadtime, charSpeed, value1, data1, cd1, value2, cd2, hs_dur, hs_val1, hs_val2, hs_val_min, hs_cd, jump, hp_up, lv_up, kill_points, vrcharSpeed, vrjump, specialatt, skillid, levlel, group);
	}
}
