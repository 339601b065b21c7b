/*
 * Fills a skill row from an XML node and renders it as text. Parse walks the fields in declaration
 * order and reads each from the child element of the same name. Numbers go through int.Parse, the
 * two arrays through the base class's ParseToIntArr, and the rest are copied as raw inner text. An
 * absent element leaves its field as it was, so on a new object numbers stay 0 and strings and
 * arrays stay null.
 */
using System;
using System.Xml;

/// <summary>
/// Drone skill row: type, parameters, timing, damage, behaviour, range, targets, effects, sounds and buffs.
/// </summary>
[Serializable]
public class UavskilldataScript : ScriptableBase
{
	public int id;

	public int type;

	/// <summary>
	/// Read from the element "Type1", which is a different element from "type" because XML names
	/// are case-sensitive.
	/// </summary>
	public int Type1;

	public int parameter1;

	public int parameter2;

	public int skillType;

	public string name;

	public string description;

	/// <summary>
	/// The element name must match this spelling and case exactly, as must DoPos and hit_effect;
	/// otherwise the field is skipped without any error.
	/// </summary>
	public string AnimaName;

	public int DoPos;

	public int fireclip;

	public int clipInterval;

	public int skilllast;

	public int cd;

	public int damageTypes;

	public int damageValueType;

	/// <summary>
	/// A plain int read with int.Parse, so a fractional value such as 1.5 in the data throws
	/// instead of rounding.
	/// </summary>
	public int damageValue;

	public int behaviorType;

	public int attackBehaviorParam1;

	public int attackBehaviorParam2;

	public int attackBehaviorParam3;

	public int rangeType;

	public int rangeDistance;

	public int selectTargetType;

	public int effectTargetType;

	public int useSkillRange;

	/// <summary>
	/// effect, hit_effect, pic, sound, soundhit and spriteid are copied as raw text without
	/// trimming, so surrounding spaces stay in the value.
	/// </summary>
	public string effect;

	public string hit_effect;

	public string pic;

	public string sound;

	public string soundhit;

	public int battle;

	public int hatred;

	/// <summary>
	/// Stays null when the row has no buffid element, so code walking it must check for null first.
	/// </summary>
	public int[] buffid;

	public string spriteid;

	public int triggerType;

	public int triggerSkillId;

	/// <summary>
	/// Null when the row has no modesid element, just like buffid.
	/// </summary>
	public int[] modesid;

	public UavskilldataScript()
	{
	}

	/// <summary>
	/// The 38 lookups run in a fixed order. The first element with bad numeric text throws
	/// FormatException or OverflowException out of int.Parse, and the fields after it are never
	/// read, leaving a half-filled object. An empty element is fine for the string fields, which
	/// become "", but throws for the numeric ones, as &lt;cd&gt;&lt;/cd&gt; would. Each name is an
	/// XPath step that matches direct children only, so a value nested one level deeper is not
	/// found.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("Type1") != null)
		{
			this.Type1 = int.Parse(node.SelectSingleNode("Type1").InnerText);
		}
		if (node.SelectSingleNode("parameter1") != null)
		{
			this.parameter1 = int.Parse(node.SelectSingleNode("parameter1").InnerText);
		}
		if (node.SelectSingleNode("parameter2") != null)
		{
			this.parameter2 = int.Parse(node.SelectSingleNode("parameter2").InnerText);
		}
		if (node.SelectSingleNode("skillType") != null)
		{
			this.skillType = int.Parse(node.SelectSingleNode("skillType").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("description") != null)
		{
			this.description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("AnimaName") != null)
		{
			this.AnimaName = node.SelectSingleNode("AnimaName").InnerText;
		}
		if (node.SelectSingleNode("DoPos") != null)
		{
			this.DoPos = int.Parse(node.SelectSingleNode("DoPos").InnerText);
		}
		if (node.SelectSingleNode("fireclip") != null)
		{
			this.fireclip = int.Parse(node.SelectSingleNode("fireclip").InnerText);
		}
		if (node.SelectSingleNode("clipInterval") != null)
		{
			this.clipInterval = int.Parse(node.SelectSingleNode("clipInterval").InnerText);
		}
		if (node.SelectSingleNode("skilllast") != null)
		{
			this.skilllast = int.Parse(node.SelectSingleNode("skilllast").InnerText);
		}
		if (node.SelectSingleNode("cd") != null)
		{
			this.cd = int.Parse(node.SelectSingleNode("cd").InnerText);
		}
		if (node.SelectSingleNode("damageTypes") != null)
		{
			this.damageTypes = int.Parse(node.SelectSingleNode("damageTypes").InnerText);
		}
		if (node.SelectSingleNode("damageValueType") != null)
		{
			this.damageValueType = int.Parse(node.SelectSingleNode("damageValueType").InnerText);
		}
		if (node.SelectSingleNode("damageValue") != null)
		{
			this.damageValue = int.Parse(node.SelectSingleNode("damageValue").InnerText);
		}
		if (node.SelectSingleNode("behaviorType") != null)
		{
			this.behaviorType = int.Parse(node.SelectSingleNode("behaviorType").InnerText);
		}
		if (node.SelectSingleNode("attackBehaviorParam1") != null)
		{
			this.attackBehaviorParam1 = int.Parse(node.SelectSingleNode("attackBehaviorParam1").InnerText);
		}
		if (node.SelectSingleNode("attackBehaviorParam2") != null)
		{
			this.attackBehaviorParam2 = int.Parse(node.SelectSingleNode("attackBehaviorParam2").InnerText);
		}
		if (node.SelectSingleNode("attackBehaviorParam3") != null)
		{
			this.attackBehaviorParam3 = int.Parse(node.SelectSingleNode("attackBehaviorParam3").InnerText);
		}
		if (node.SelectSingleNode("rangeType") != null)
		{
			this.rangeType = int.Parse(node.SelectSingleNode("rangeType").InnerText);
		}
		if (node.SelectSingleNode("rangeDistance") != null)
		{
			this.rangeDistance = int.Parse(node.SelectSingleNode("rangeDistance").InnerText);
		}
		if (node.SelectSingleNode("selectTargetType") != null)
		{
			this.selectTargetType = int.Parse(node.SelectSingleNode("selectTargetType").InnerText);
		}
		if (node.SelectSingleNode("effectTargetType") != null)
		{
			this.effectTargetType = int.Parse(node.SelectSingleNode("effectTargetType").InnerText);
		}
		if (node.SelectSingleNode("useSkillRange") != null)
		{
			this.useSkillRange = int.Parse(node.SelectSingleNode("useSkillRange").InnerText);
		}
		if (node.SelectSingleNode("effect") != null)
		{
			this.effect = node.SelectSingleNode("effect").InnerText;
		}
		if (node.SelectSingleNode("hit_effect") != null)
		{
			this.hit_effect = node.SelectSingleNode("hit_effect").InnerText;
		}
		if (node.SelectSingleNode("pic") != null)
		{
			this.pic = node.SelectSingleNode("pic").InnerText;
		}
		if (node.SelectSingleNode("sound") != null)
		{
			this.sound = node.SelectSingleNode("sound").InnerText;
		}
		if (node.SelectSingleNode("soundhit") != null)
		{
			this.soundhit = node.SelectSingleNode("soundhit").InnerText;
		}
		if (node.SelectSingleNode("battle") != null)
		{
			this.battle = int.Parse(node.SelectSingleNode("battle").InnerText);
		}
		if (node.SelectSingleNode("hatred") != null)
		{
			this.hatred = int.Parse(node.SelectSingleNode("hatred").InnerText);
		}
		// The element's whole inner text goes to ParseToIntArr, and buffid takes whatever that
		// returns. A present but empty element still makes this call, while an absent one does
		// not.
		if (node.SelectSingleNode("buffid") != null)
		{
			this.buffid = ParseToIntArr(node.SelectSingleNode("buffid").InnerText);
		}
		if (node.SelectSingleNode("spriteid") != null)
		{
			this.spriteid = node.SelectSingleNode("spriteid").InnerText;
		}
		if (node.SelectSingleNode("triggerType") != null)
		{
			this.triggerType = int.Parse(node.SelectSingleNode("triggerType").InnerText);
		}
		if (node.SelectSingleNode("triggerSkillId") != null)
		{
			this.triggerSkillId = int.Parse(node.SelectSingleNode("triggerSkillId").InnerText);
		}
		if (node.SelectSingleNode("modesid") != null)
		{
			this.modesid = ParseToIntArr(node.SelectSingleNode("modesid").InnerText);
		}
	}

	/// <summary>
	/// Fields are formatted by position, {0} to {37}, so adding a field means extending the format
	/// string and the argument list in step. buffid and modesid print as the array type name, not
	/// their elements, and null strings print as empty text.
	/// </summary>
	public override string ToString()
	{
		return string.Format("UavskilldataScript:[,id={0},type={1},Type1={2},parameter1={3},parameter2={4},skillType={5},name={6},description={7},AnimaName={8},DoPos={9},fireclip={10},clipInterval={11},skilllast={12},cd={13},damageTypes={14},damageValueType={15},damageValue={16},behaviorType={17},attackBehaviorParam1={18},attackBehaviorParam2={19},attackBehaviorParam3={20},rangeType={21},rangeDistance={22},selectTargetType={23},effectTargetType={24},useSkillRange={25},effect={26},hit_effect={27},pic={28},sound={29},soundhit={30},battle={31},hatred={32},buffid={33},spriteid={34},triggerType={35},triggerSkillId={36},modesid={37}]", id, type, Type1, parameter1, parameter2, skillType, name, description, AnimaName, DoPos, fireclip, clipInterval, skilllast, cd, damageTypes, damageValueType, damageValue, behaviorType, attackBehaviorParam1, attackBehaviorParam2, attackBehaviorParam3, rangeType, rangeDistance, selectTargetType, effectTargetType, useSkillRange, effect, hit_effect, pic, sound, soundhit, battle, hatred, buffid, spriteid, triggerType, triggerSkillId, modesid);
	}
}
