/*
 * Holds one record of thirty values: the inherited _id and _name plus the twenty-eight fields
 * declared here, all read back through get-only properties. Three routes fill it. Parse(XmlNode)
 * reads named child elements, Parse(ScriptableBase) copies from a PveskilldataScript asset, and
 * CopyFrom restores an object array built by CopyTo. All three write the same private fields, so
 * whichever ran last decides the values. Both Parse overloads set this class's fields before
 * passing the node to base.Parse, and Copy returns a shallow clone.
 */
using UnityEngine;
using System.Xml;

public class Pveskilldata : XmlObject
{
	/// <summary>
	/// Backing fields for the get-only properties below. Their declaration order is the slot order
	/// CopyTo writes and CopyFrom reads, with the inherited _id placed at slot 0 and _name at slot
	/// 3.
	/// </summary>
	private int _type;
	private int _skillType;
	private string _description;
	private string _AnimaName;
	private int _skilllast;
	private int _cd;
	private int _damageTypes;
	private int _damageValueType;
	private int _damageValue;
	private int _behaviorType;
	private int _attackBehaviorParam1;
	private int _attackBehaviorParam2;
	private int _attackBehaviorParam3;
	private int _rangeType;
	private int _rangeDistance;
	private int _selectTargetType;
	private int _effectTargetType;
	private int _useSkillRange;
	private int _buffType;
	private int _buffValue;
	private int _stifftime;
	private int _effect;
	private int _hit_effect;
	private int _pic;
	private int _sound;
	private int _soundhit;
	private int _cameraEffect;
	private int _cameraShake;
	public Pveskilldata()
	{
	}
	
	/// <summary>
	/// Returns the inherited _id, which in this class only the Parse overloads and CopyFrom assign;
	/// if none of them supplied it, it keeps whatever value it held before.
	/// </summary>
	public override int id
	{
		get { return _id; }
	}
	
	public int type
	{
		get { return _type; }
	}
	
	public int skillType
	{
		get { return _skillType; }
	}
	
	public override string name
	{
		get { return _name; }
	}
	
	public string description
	{
		get { return _description; }
	}
	
	public string AnimaName
	{
		get { return _AnimaName; }
	}
	
	public int skilllast
	{
		get { return _skilllast; }
	}
	
	public int cd
	{
		get { return _cd; }
	}
	
	public int damageTypes
	{
		get { return _damageTypes; }
	}
	
	public int damageValueType
	{
		get { return _damageValueType; }
	}
	
	public int damageValue
	{
		get { return _damageValue; }
	}
	
	public int behaviorType
	{
		get { return _behaviorType; }
	}
	
	public int attackBehaviorParam1
	{
		get { return _attackBehaviorParam1; }
	}
	
	public int attackBehaviorParam2
	{
		get { return _attackBehaviorParam2; }
	}
	
	public int attackBehaviorParam3
	{
		get { return _attackBehaviorParam3; }
	}
	
	public int rangeType
	{
		get { return _rangeType; }
	}
	
	public int rangeDistance
	{
		get { return _rangeDistance; }
	}
	
	public int selectTargetType
	{
		get { return _selectTargetType; }
	}
	
	public int effectTargetType
	{
		get { return _effectTargetType; }
	}
	
	public int useSkillRange
	{
		get { return _useSkillRange; }
	}
	
	public int buffType
	{
		get { return _buffType; }
	}
	
	public int buffValue
	{
		get { return _buffValue; }
	}
	
	public int stifftime
	{
		get { return _stifftime; }
	}
	
	public int effect
	{
		get { return _effect; }
	}
	
	public int hit_effect
	{
		get { return _hit_effect; }
	}
	
	public int pic
	{
		get { return _pic; }
	}
	
	public int sound
	{
		get { return _sound; }
	}
	
	public int soundhit
	{
		get { return _soundhit; }
	}
	
	public int cameraEffect
	{
		get { return _cameraEffect; }
	}
	
	public int cameraShake
	{
		get { return _cameraShake; }
	}
	
    	/// <summary>
    	/// Fills fields from the child elements of node, each found by its exact element name with
    	/// SelectSingleNode. An absent element leaves its field untouched, so a fresh instance
    	/// keeps 0 or null and a reused one keeps its earlier value.
    	/// </summary>
    	public override void Parse (XmlNode node)
	{
		// Example: <id>1001</id> sets _id to 1001, and <id> 7 </id> gives 7 because int.Parse
		// accepts surrounding whitespace. <id></id> or <id>x</id> throws FormatException and a
		// number past Int32 range throws OverflowException; fields read before that point stay set
		// and the rest are not read.
		if(node.SelectSingleNode("id")!=null){
			_id = int.Parse (node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("type")!=null){
			_type = int.Parse (node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("skillType")!=null){
			_skillType = int.Parse (node.SelectSingleNode("skillType").InnerText);
		}
		// String fields take InnerText as is, so <name/> yields an empty string, not null; only a
		// missing element keeps null.
		if(node.SelectSingleNode("name")!=null){
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("description")!=null){
			_description = node.SelectSingleNode("description").InnerText;
		}
		if(node.SelectSingleNode("AnimaName")!=null){
			_AnimaName = node.SelectSingleNode("AnimaName").InnerText;
		}
		if(node.SelectSingleNode("skilllast")!=null){
			_skilllast = int.Parse (node.SelectSingleNode("skilllast").InnerText);
		}
		if(node.SelectSingleNode("cd")!=null){
			_cd = int.Parse (node.SelectSingleNode("cd").InnerText);
		}
		if(node.SelectSingleNode("damageTypes")!=null){
			_damageTypes = int.Parse (node.SelectSingleNode("damageTypes").InnerText);
		}
		if(node.SelectSingleNode("damageValueType")!=null){
			_damageValueType = int.Parse (node.SelectSingleNode("damageValueType").InnerText);
		}
		if(node.SelectSingleNode("damageValue")!=null){
			_damageValue = int.Parse (node.SelectSingleNode("damageValue").InnerText);
		}
		if(node.SelectSingleNode("behaviorType")!=null){
			_behaviorType = int.Parse (node.SelectSingleNode("behaviorType").InnerText);
		}
		if(node.SelectSingleNode("attackBehaviorParam1")!=null){
			_attackBehaviorParam1 = int.Parse (node.SelectSingleNode("attackBehaviorParam1").InnerText);
		}
		if(node.SelectSingleNode("attackBehaviorParam2")!=null){
			_attackBehaviorParam2 = int.Parse (node.SelectSingleNode("attackBehaviorParam2").InnerText);
		}
		if(node.SelectSingleNode("attackBehaviorParam3")!=null){
			_attackBehaviorParam3 = int.Parse (node.SelectSingleNode("attackBehaviorParam3").InnerText);
		}
		if(node.SelectSingleNode("rangeType")!=null){
			_rangeType = int.Parse (node.SelectSingleNode("rangeType").InnerText);
		}
		if(node.SelectSingleNode("rangeDistance")!=null){
			_rangeDistance = int.Parse (node.SelectSingleNode("rangeDistance").InnerText);
		}
		if(node.SelectSingleNode("selectTargetType")!=null){
			_selectTargetType = int.Parse (node.SelectSingleNode("selectTargetType").InnerText);
		}
		if(node.SelectSingleNode("effectTargetType")!=null){
			_effectTargetType = int.Parse (node.SelectSingleNode("effectTargetType").InnerText);
		}
		if(node.SelectSingleNode("useSkillRange")!=null){
			_useSkillRange = int.Parse (node.SelectSingleNode("useSkillRange").InnerText);
		}
		if(node.SelectSingleNode("buffType")!=null){
			_buffType = int.Parse (node.SelectSingleNode("buffType").InnerText);
		}
		if(node.SelectSingleNode("buffValue")!=null){
			_buffValue = int.Parse (node.SelectSingleNode("buffValue").InnerText);
		}
		if(node.SelectSingleNode("stifftime")!=null){
			_stifftime = int.Parse (node.SelectSingleNode("stifftime").InnerText);
		}
		if(node.SelectSingleNode("effect")!=null){
			_effect = int.Parse (node.SelectSingleNode("effect").InnerText);
		}
		if(node.SelectSingleNode("hit_effect")!=null){
			_hit_effect = int.Parse (node.SelectSingleNode("hit_effect").InnerText);
		}
		if(node.SelectSingleNode("pic")!=null){
			_pic = int.Parse (node.SelectSingleNode("pic").InnerText);
		}
		if(node.SelectSingleNode("sound")!=null){
			_sound = int.Parse (node.SelectSingleNode("sound").InnerText);
		}
		if(node.SelectSingleNode("soundhit")!=null){
			_soundhit = int.Parse (node.SelectSingleNode("soundhit").InnerText);
		}
		if(node.SelectSingleNode("cameraEffect")!=null){
			_cameraEffect = int.Parse (node.SelectSingleNode("cameraEffect").InnerText);
		}
		if(node.SelectSingleNode("cameraShake")!=null){
			_cameraShake = int.Parse (node.SelectSingleNode("cameraShake").InnerText);
		}
		// Runs only after every field above has been assigned, so the base sees a populated
		// object; an exception above means it is never reached.
		base.Parse(node);
	}
	
	/// <summary>
	/// Copies from a PveskilldataScript; any other ScriptableBase type makes the cast throw
	/// InvalidCastException before anything is written. Unlike the XML path there is no presence
	/// check, so all thirty fields are overwritten.
	/// </summary>
	public override void Parse (ScriptableBase node)
	{
		PveskilldataScript skillScript = (PveskilldataScript)node;
		_id = skillScript.id;
		_type = skillScript.type;
		_skillType = skillScript.skillType;
		_name = skillScript.name;
		_description = skillScript.description;
		_AnimaName = skillScript.AnimaName;
		_skilllast = skillScript.skilllast;
		_cd = skillScript.cd;
		_damageTypes = skillScript.damageTypes;
		_damageValueType = skillScript.damageValueType;
		_damageValue = skillScript.damageValue;
		_behaviorType = skillScript.behaviorType;
		_attackBehaviorParam1 = skillScript.attackBehaviorParam1;
		_attackBehaviorParam2 = skillScript.attackBehaviorParam2;
		_attackBehaviorParam3 = skillScript.attackBehaviorParam3;
		_rangeType = skillScript.rangeType;
		_rangeDistance = skillScript.rangeDistance;
		_selectTargetType = skillScript.selectTargetType;
		_effectTargetType = skillScript.effectTargetType;
		_useSkillRange = skillScript.useSkillRange;
		_buffType = skillScript.buffType;
		_buffValue = skillScript.buffValue;
		_stifftime = skillScript.stifftime;
		_effect = skillScript.effect;
		_hit_effect = skillScript.hit_effect;
		_pic = skillScript.pic;
		_sound = skillScript.sound;
		_soundhit = skillScript.soundhit;
		_cameraEffect = skillScript.cameraEffect;
		_cameraShake = skillScript.cameraShake;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		// Lists all thirty values in CopyTo slot order through the public properties; null strings
		// appear as empty text because string.Format renders null arguments that way.
		return string.Format ("Pveskilldata:[,id={0},type={1},skillType={2},name={3},description={4},AnimaName={5},skilllast={6},cd={7},damageTypes={8},damageValueType={9},damageValue={10},behaviorType={11},attackBehaviorParam1={12},attackBehaviorParam2={13},attackBehaviorParam3={14},rangeType={15},rangeDistance={16},selectTargetType={17},effectTargetType={18},useSkillRange={19},buffType={20},buffValue={21},stifftime={22},effect={23},hit_effect={24},pic={25},sound={26},soundhit={27},cameraEffect={28},cameraShake={29}]", id, type, skillType, name, description, AnimaName, skilllast, cd, damageTypes, damageValueType, damageValue, behaviorType, attackBehaviorParam1, attackBehaviorParam2, attackBehaviorParam3, rangeType, rangeDistance, selectTargetType, effectTargetType, useSkillRange, buffType, buffValue, stifftime, effect, hit_effect, pic, sound, soundhit, cameraEffect, cameraShake);
	}
	
	public override void Clear ()
	{
	}
	
	/// <summary>
	/// MemberwiseClone gives the clone its own copies of the int fields, while the string fields
	/// and any reference fields of the base are shared with this object.
	/// </summary>
	public override object Copy ()
	{
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Restores from an array laid out as CopyTo builds it: slots 3, 4 and 5 are strings and every
	/// other slot is a boxed int. A null array is ignored. An int slot holding null or a boxed long
	/// throws, as does an array shorter than 30, and fields assigned before the failing slot stay
	/// changed.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if(obj==null) return;
		_id = (int)obj[0];
		_type = (int)obj[1];
		_skillType = (int)obj[2];
		_name = (string)obj[3];
		_description = (string)obj[4];
		_AnimaName = (string)obj[5];
		_skilllast = (int)obj[6];
		_cd = (int)obj[7];
		_damageTypes = (int)obj[8];
		_damageValueType = (int)obj[9];
		_damageValue = (int)obj[10];
		_behaviorType = (int)obj[11];
		_attackBehaviorParam1 = (int)obj[12];
		_attackBehaviorParam2 = (int)obj[13];
		_attackBehaviorParam3 = (int)obj[14];
		_rangeType = (int)obj[15];
		_rangeDistance = (int)obj[16];
		_selectTargetType = (int)obj[17];
		_effectTargetType = (int)obj[18];
		_useSkillRange = (int)obj[19];
		_buffType = (int)obj[20];
		_buffValue = (int)obj[21];
		_stifftime = (int)obj[22];
		_effect = (int)obj[23];
		_hit_effect = (int)obj[24];
		_pic = (int)obj[25];
		_sound = (int)obj[26];
		_soundhit = (int)obj[27];
		_cameraEffect = (int)obj[28];
		_cameraShake = (int)obj[29];
	}
	
	/// <summary>
	/// Boxes the thirty values into a new array in the fixed slot order CopyFrom reads, so
	/// CopyFrom(CopyTo()) on another instance reproduces these values; changing the order in one
	/// method without the other breaks that round trip.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[30];
		obj[0] = _id ;
		obj[1] = _type ;
		obj[2] = _skillType ;
		obj[3] = _name ;
		obj[4] = _description ;
		obj[5] = _AnimaName ;
		obj[6] = _skilllast ;
		obj[7] = _cd ;
		obj[8] = _damageTypes ;
		obj[9] = _damageValueType ;
		obj[10] = _damageValue ;
		obj[11] = _behaviorType ;
		obj[12] = _attackBehaviorParam1 ;
		obj[13] = _attackBehaviorParam2 ;
		obj[14] = _attackBehaviorParam3 ;
		obj[15] = _rangeType ;
		obj[16] = _rangeDistance ;
		obj[17] = _selectTargetType ;
		obj[18] = _effectTargetType ;
		obj[19] = _useSkillRange ;
		obj[20] = _buffType ;
		obj[21] = _buffValue ;
		obj[22] = _stifftime ;
		obj[23] = _effect ;
		obj[24] = _hit_effect ;
		obj[25] = _pic ;
		obj[26] = _sound ;
		obj[27] = _soundhit ;
		obj[28] = _cameraEffect ;
		obj[29] = _cameraShake ;
		return obj;
	}
}
