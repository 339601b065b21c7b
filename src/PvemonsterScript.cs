/*
 * Holds one monster row read from XML. Parse looks up a child element for each public field by the
 * field's exact name, converts its inner text and stores it, and ToString prints every field back
 * in declaration order. Create the object with the empty constructor, then call Parse with the
 * row's node. Fields whose element is missing keep the value they already had, so on a fresh
 * instance ints stay 0 and strings and arrays stay null. Integer fields go through int.Parse, and
 * the two sound lists go through the inherited ParseToIntArr.
 */
using System.Xml;
[System.Serializable]
public class PvemonsterScript : ScriptableBase
{
	public int id;
	public string name;
	public string description;
	public int model;
	public int weaponId;
	public int ratio;
	public int mstype;
	public int attack;
	public int hp;
	public int hpre;
	public int speed;
	public int skill1;
	public int skill2;
	public int skill3;
	public int passiveSkill;
	public int useCondition;
	public int useConditionParam;
	public int atkPriority;
	public int patrolRadius;
	public int sight;
	public int warningDis;
	public int hitEffect;
	public int deadMis;
	/// <summary>
	/// Set only from a hitSound element through ParseToIntArr; on a fresh instance without that
	/// element it stays null, so readers must expect null here and in dieSound.
	/// </summary>
	public int[] hitSound;
	public int[] dieSound;
	/// <summary>
	/// Does nothing, so every field starts at its type default (0 or null) until Parse assigns it.
	/// </summary>
	public PvemonsterScript() {
	}
	#region implemented abstract members of ScriptableBase
	/// <summary>
	/// Each test calls SelectSingleNode, which finds a direct child element with that exact,
	/// case-sensitive name, and the read calls it again; if child elements repeat, the first one is
	/// used. An element that is present but empty or non-numeric makes int.Parse throw
	/// FormatException, and a value outside the int range throws OverflowException. Fields assigned
	/// before the failing element keep their new values.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("description") != null)
		{
			this.description = node.SelectSingleNode("description").InnerText;
		}
		if(node.SelectSingleNode("model") != null)
		{
			this.model = int.Parse(node.SelectSingleNode("model").InnerText);
		}
		if(node.SelectSingleNode("weaponId") != null)
		{
			this.weaponId = int.Parse(node.SelectSingleNode("weaponId").InnerText);
		}
		if(node.SelectSingleNode("ratio") != null)
		{
			this.ratio = int.Parse(node.SelectSingleNode("ratio").InnerText);
		}
		if(node.SelectSingleNode("mstype") != null)
		{
			this.mstype = int.Parse(node.SelectSingleNode("mstype").InnerText);
		}
		if(node.SelectSingleNode("attack") != null)
		{
			this.attack = int.Parse(node.SelectSingleNode("attack").InnerText);
		}
		if(node.SelectSingleNode("hp") != null)
		{
			this.hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		}
		if(node.SelectSingleNode("hpre") != null)
		{
			this.hpre = int.Parse(node.SelectSingleNode("hpre").InnerText);
		}
		if(node.SelectSingleNode("speed") != null)
		{
			this.speed = int.Parse(node.SelectSingleNode("speed").InnerText);
		}
		if(node.SelectSingleNode("skill1") != null)
		{
			this.skill1 = int.Parse(node.SelectSingleNode("skill1").InnerText);
		}
		if(node.SelectSingleNode("skill2") != null)
		{
			this.skill2 = int.Parse(node.SelectSingleNode("skill2").InnerText);
		}
		if(node.SelectSingleNode("skill3") != null)
		{
			this.skill3 = int.Parse(node.SelectSingleNode("skill3").InnerText);
		}
		if(node.SelectSingleNode("passiveSkill") != null)
		{
			this.passiveSkill = int.Parse(node.SelectSingleNode("passiveSkill").InnerText);
		}
		if(node.SelectSingleNode("useCondition") != null)
		{
			this.useCondition = int.Parse(node.SelectSingleNode("useCondition").InnerText);
		}
		if(node.SelectSingleNode("useConditionParam") != null)
		{
			this.useConditionParam = int.Parse(node.SelectSingleNode("useConditionParam").InnerText);
		}
		if(node.SelectSingleNode("atkPriority") != null)
		{
			this.atkPriority = int.Parse(node.SelectSingleNode("atkPriority").InnerText);
		}
		if(node.SelectSingleNode("patrolRadius") != null)
		{
			this.patrolRadius = int.Parse(node.SelectSingleNode("patrolRadius").InnerText);
		}
		if(node.SelectSingleNode("sight") != null)
		{
			this.sight = int.Parse(node.SelectSingleNode("sight").InnerText);
		}
		if(node.SelectSingleNode("warningDis") != null)
		{
			this.warningDis = int.Parse(node.SelectSingleNode("warningDis").InnerText);
		}
		if(node.SelectSingleNode("hitEffect") != null)
		{
			this.hitEffect = int.Parse(node.SelectSingleNode("hitEffect").InnerText);
		}
		if(node.SelectSingleNode("deadMis") != null)
		{
			this.deadMis = int.Parse(node.SelectSingleNode("deadMis").InnerText);
		}
		if(node.SelectSingleNode("hitSound") != null)
		{
			this.hitSound = ParseToIntArr(node.SelectSingleNode("hitSound").InnerText);
		}
		if(node.SelectSingleNode("dieSound") != null)
		{
			this.dieSound = ParseToIntArr(node.SelectSingleNode("dieSound").InnerText);
		}
	}

	/// <summary>
	/// Fields appear in declaration order under placeholders 0 to 24, so a new field needs a
	/// placeholder and an argument at the same position. The int[] fields are formatted with their
	/// own ToString, which for arrays gives the type name rather than the elements.
	/// </summary>
	public override string ToString ()
	{
		return string.Format("PvemonsterScript:[,id={0},name={1},description={2},model={3},weaponId={4},ratio={5},mstype={6},attack={7},hp={8},hpre={9},speed={10},skill1={11},skill2={12},skill3={13},passiveSkill={14},useCondition={15},useConditionParam={16},atkPriority={17},patrolRadius={18},sight={19},warningDis={20},hitEffect={21},deadMis={22},hitSound={23},dieSound={24}]"
			,id,name,description,model,weaponId,ratio,mstype,attack,hp,hpre,speed,skill1,skill2,skill3,passiveSkill,useCondition,useConditionParam,atkPriority,patrolRadius,sight,warningDis,hitEffect,deadMis,hitSound,dieSound);
	}
	#endregion


}
