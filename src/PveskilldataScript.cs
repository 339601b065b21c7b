/*
 * Holds one skill row read from XML. Parse copies each child element whose name matches a public
 * field into that field: name, description and AnimaName as raw text, and the rest through
 * int.Parse. ToString prints all thirty fields in declaration order. Create the object with the
 * empty constructor, then call Parse with the row's node; absent elements leave 0 or null behind.
 * A numeric element that is empty, holds a decimal such as 1.5, or exceeds the int range throws
 * during Parse, which stops it with only the earlier fields set.
 */
using System.Xml;
[System.Serializable]
public class PveskilldataScript : ScriptableBase
{
	public int id;
	public int type;
	public int skillType;
	public string name;
	public string description;
	public string AnimaName;
	public int skilllast;
	public int cd;
	public int damageTypes;
	public int damageValueType;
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
	public int buffType;
	public int buffValue;
	public int stifftime;
	public int effect;
	public int hit_effect;
	public int pic;
	public int sound;
	public int soundhit;
	public int cameraEffect;
	public int cameraShake;
	/// <summary>
	/// Leaves every field at its default; Parse is the only code here that assigns them.
	/// </summary>
	public PveskilldataScript() {
	}
	#region implemented abstract members of ScriptableBase
	/// <summary>
	/// Numeric text is read with int.Parse under the current culture, which accepts surrounding
	/// white space and a leading sign, so &lt;cd&gt; 30 &lt;/cd&gt; gives 30 and
	/// &lt;cd&gt;-1&lt;/cd&gt; gives -1. The string fields keep their inner text exactly, spaces
	/// included.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("skillType") != null)
		{
			this.skillType = int.Parse(node.SelectSingleNode("skillType").InnerText);
		}
		if(node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("description") != null)
		{
			this.description = node.SelectSingleNode("description").InnerText;
		}
		// AnimaName is the one element name here that starts with a capital letter. The lookup is
		// case-sensitive, so an <animaName> element would be skipped and the field left unset.
		if(node.SelectSingleNode("AnimaName") != null)
		{
			this.AnimaName = node.SelectSingleNode("AnimaName").InnerText;
		}
		if(node.SelectSingleNode("skilllast") != null)
		{
			this.skilllast = int.Parse(node.SelectSingleNode("skilllast").InnerText);
		}
		if(node.SelectSingleNode("cd") != null)
		{
			this.cd = int.Parse(node.SelectSingleNode("cd").InnerText);
		}
		if(node.SelectSingleNode("damageTypes") != null)
		{
			this.damageTypes = int.Parse(node.SelectSingleNode("damageTypes").InnerText);
		}
		if(node.SelectSingleNode("damageValueType") != null)
		{
			this.damageValueType = int.Parse(node.SelectSingleNode("damageValueType").InnerText);
		}
		if(node.SelectSingleNode("damageValue") != null)
		{
			this.damageValue = int.Parse(node.SelectSingleNode("damageValue").InnerText);
		}
		if(node.SelectSingleNode("behaviorType") != null)
		{
			this.behaviorType = int.Parse(node.SelectSingleNode("behaviorType").InnerText);
		}
		if(node.SelectSingleNode("attackBehaviorParam1") != null)
		{
			this.attackBehaviorParam1 = int.Parse(node.SelectSingleNode("attackBehaviorParam1").InnerText);
		}
		if(node.SelectSingleNode("attackBehaviorParam2") != null)
		{
			this.attackBehaviorParam2 = int.Parse(node.SelectSingleNode("attackBehaviorParam2").InnerText);
		}
		if(node.SelectSingleNode("attackBehaviorParam3") != null)
		{
			this.attackBehaviorParam3 = int.Parse(node.SelectSingleNode("attackBehaviorParam3").InnerText);
		}
		if(node.SelectSingleNode("rangeType") != null)
		{
			this.rangeType = int.Parse(node.SelectSingleNode("rangeType").InnerText);
		}
		if(node.SelectSingleNode("rangeDistance") != null)
		{
			this.rangeDistance = int.Parse(node.SelectSingleNode("rangeDistance").InnerText);
		}
		if(node.SelectSingleNode("selectTargetType") != null)
		{
			this.selectTargetType = int.Parse(node.SelectSingleNode("selectTargetType").InnerText);
		}
		if(node.SelectSingleNode("effectTargetType") != null)
		{
			this.effectTargetType = int.Parse(node.SelectSingleNode("effectTargetType").InnerText);
		}
		if(node.SelectSingleNode("useSkillRange") != null)
		{
			this.useSkillRange = int.Parse(node.SelectSingleNode("useSkillRange").InnerText);
		}
		if(node.SelectSingleNode("buffType") != null)
		{
			this.buffType = int.Parse(node.SelectSingleNode("buffType").InnerText);
		}
		if(node.SelectSingleNode("buffValue") != null)
		{
			this.buffValue = int.Parse(node.SelectSingleNode("buffValue").InnerText);
		}
		if(node.SelectSingleNode("stifftime") != null)
		{
			this.stifftime = int.Parse(node.SelectSingleNode("stifftime").InnerText);
		}
		if(node.SelectSingleNode("effect") != null)
		{
			this.effect = int.Parse(node.SelectSingleNode("effect").InnerText);
		}
		if(node.SelectSingleNode("hit_effect") != null)
		{
			this.hit_effect = int.Parse(node.SelectSingleNode("hit_effect").InnerText);
		}
		if(node.SelectSingleNode("pic") != null)
		{
			this.pic = int.Parse(node.SelectSingleNode("pic").InnerText);
		}
		if(node.SelectSingleNode("sound") != null)
		{
			this.sound = int.Parse(node.SelectSingleNode("sound").InnerText);
		}
		if(node.SelectSingleNode("soundhit") != null)
		{
			this.soundhit = int.Parse(node.SelectSingleNode("soundhit").InnerText);
		}
		if(node.SelectSingleNode("cameraEffect") != null)
		{
			this.cameraEffect = int.Parse(node.SelectSingleNode("cameraEffect").InnerText);
		}
		if(node.SelectSingleNode("cameraShake") != null)
		{
			this.cameraShake = int.Parse(node.SelectSingleNode("cameraShake").InnerText);
		}
	}

	public override string ToString ()
	{
		// Placeholders run from 0 to 29 and must stay aligned with the argument list below. A
		// placeholder past the last argument makes string.Format throw FormatException when this
		// is called.
		return string.Format("PveskilldataScript:[,id={0},type={1},skillType={2},name={3},description={4},AnimaName={5},skilllast={6},cd={7},damageTypes={8},damageValueType={9},damageValue={10},behaviorType={11},attackBehaviorParam1={12},attackBehaviorParam2={13},attackBehaviorParam3={14},rangeType={15},rangeDistance={16},selectTargetType={17},effectTargetType={18},useSkillRange={19},buffType={20},buffValue={21},stifftime={22},effect={23},hit_effect={24},pic={25},sound={26},soundhit={27},cameraEffect={28},cameraShake={29}]"
			,id,type,skillType,name,description,AnimaName,skilllast,cd,damageTypes,damageValueType,damageValue,behaviorType,attackBehaviorParam1,attackBehaviorParam2,attackBehaviorParam3,rangeType,rangeDistance,selectTargetType,effectTargetType,useSkillRange,buffType,buffValue,stifftime,effect,hit_effect,pic,sound,soundhit,cameraEffect,cameraShake);
	}
	#endregion


}
