/*
 * Holds one drone table row read from XML. Parse copies the text of each child element into the
 * field with the same name. ToString prints every field in declaration order. Many stats come in
 * pairs of a base value and an "up" field, and there are separate pvp values and five skill slots
 * for each side. Fields whose tag is missing keep their earlier values: 0, or null for name, on a
 * new object.
 */
using System;
using System.Xml;

/// <summary>
/// Drone row: stats, level-up steps, skills, PvP values and the ui, performance and random ids.
/// </summary>
[Serializable]
public class UavcontainerScript : ScriptableBase
{
	public int id;

	public string name;

	public int uiid;

	public int performanceid;

	public int qualitytype;

	public int shape;

	public int follow;

	public int hurtplus;

	public int hurtplusup;

	public int hpplus;

	public int hpplusup;

	public int hurt;

	public int hurtup;

	public int hp;

	public int hpup;

	/// <summary>
	/// The five skill slots are parsed independently, so a row can fill a later slot while an
	/// earlier one stays 0.
	/// </summary>
	public int skillid1;

	public int skillid2;

	public int skillid3;

	public int skillid4;

	public int skillid5;

	public int pvpdamage;

	public int pvphp;

	public int pvpweight;

	public int pvpfspeed;

	public int pvpuavhurt;

	public int pvpuavhurtup;

	public int pvpuavhp;

	public int pvpuavhpup;

	/// <summary>
	/// The pvp skill slots follow the same rule as skillid1 to skillid5.
	/// </summary>
	public int pvpskillid1;

	public int pvpskillid2;

	public int pvpskillid3;

	public int pvpskillid4;

	public int pvpskillid5;

	public int range;

	public int rangeup;

	public int maxclipnum;

	public int maxclipnumup;

	public int frequency;

	public int frequencyup;

	public int reload;

	public int reloadup;

	public int moverange;

	public int moverangeup;

	public int movespeed;

	public int movespeedup;

	public int hatred;

	public int quality;

	public int needlevel;

	/// <summary>
	/// The three item parameter ids are likewise read one by one, and any absent one stays at its
	/// earlier value.
	/// </summary>
	public int itemparameterid1;

	public int itemparameterid2;

	public int itemparameterid3;

	public int uavrandomid;

	public UavcontainerScript()
	{
	}

	/// <summary>
	/// A bare tag name only matches a direct child element, and the first one wins if a tag
	/// repeats. int.Parse throws FormatException on empty or non-integer text and OverflowException
	/// beyond the int range. Either error stops Parse, so every later field keeps its earlier
	/// value. For example, "12" gives 12, while "1.5" throws and leaves all fields after that tag
	/// unset.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		// Each tag is looked up twice, once to test that it exists and once to read it.
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			// The name is stored as the raw InnerText, with no trimming. An empty element gives an
			// empty string, not null.
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("uiid") != null)
		{
			this.uiid = int.Parse(node.SelectSingleNode("uiid").InnerText);
		}
		if (node.SelectSingleNode("performanceid") != null)
		{
			this.performanceid = int.Parse(node.SelectSingleNode("performanceid").InnerText);
		}
		if (node.SelectSingleNode("qualitytype") != null)
		{
			this.qualitytype = int.Parse(node.SelectSingleNode("qualitytype").InnerText);
		}
		if (node.SelectSingleNode("shape") != null)
		{
			this.shape = int.Parse(node.SelectSingleNode("shape").InnerText);
		}
		if (node.SelectSingleNode("follow") != null)
		{
			this.follow = int.Parse(node.SelectSingleNode("follow").InnerText);
		}
		if (node.SelectSingleNode("hurtplus") != null)
		{
			this.hurtplus = int.Parse(node.SelectSingleNode("hurtplus").InnerText);
		}
		if (node.SelectSingleNode("hurtplusup") != null)
		{
			this.hurtplusup = int.Parse(node.SelectSingleNode("hurtplusup").InnerText);
		}
		if (node.SelectSingleNode("hpplus") != null)
		{
			this.hpplus = int.Parse(node.SelectSingleNode("hpplus").InnerText);
		}
		if (node.SelectSingleNode("hpplusup") != null)
		{
			this.hpplusup = int.Parse(node.SelectSingleNode("hpplusup").InnerText);
		}
		if (node.SelectSingleNode("hurt") != null)
		{
			this.hurt = int.Parse(node.SelectSingleNode("hurt").InnerText);
		}
		if (node.SelectSingleNode("hurtup") != null)
		{
			this.hurtup = int.Parse(node.SelectSingleNode("hurtup").InnerText);
		}
		if (node.SelectSingleNode("hp") != null)
		{
			this.hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		}
		if (node.SelectSingleNode("hpup") != null)
		{
			this.hpup = int.Parse(node.SelectSingleNode("hpup").InnerText);
		}
		// The skill slots start here. A tag written as an empty element counts as present and
		// makes int.Parse throw.
		if (node.SelectSingleNode("skillid1") != null)
		{
			this.skillid1 = int.Parse(node.SelectSingleNode("skillid1").InnerText);
		}
		if (node.SelectSingleNode("skillid2") != null)
		{
			this.skillid2 = int.Parse(node.SelectSingleNode("skillid2").InnerText);
		}
		if (node.SelectSingleNode("skillid3") != null)
		{
			this.skillid3 = int.Parse(node.SelectSingleNode("skillid3").InnerText);
		}
		if (node.SelectSingleNode("skillid4") != null)
		{
			this.skillid4 = int.Parse(node.SelectSingleNode("skillid4").InnerText);
		}
		if (node.SelectSingleNode("skillid5") != null)
		{
			this.skillid5 = int.Parse(node.SelectSingleNode("skillid5").InnerText);
		}
		if (node.SelectSingleNode("pvpdamage") != null)
		{
			this.pvpdamage = int.Parse(node.SelectSingleNode("pvpdamage").InnerText);
		}
		if (node.SelectSingleNode("pvphp") != null)
		{
			this.pvphp = int.Parse(node.SelectSingleNode("pvphp").InnerText);
		}
		if (node.SelectSingleNode("pvpweight") != null)
		{
			this.pvpweight = int.Parse(node.SelectSingleNode("pvpweight").InnerText);
		}
		if (node.SelectSingleNode("pvpfspeed") != null)
		{
			this.pvpfspeed = int.Parse(node.SelectSingleNode("pvpfspeed").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhurt") != null)
		{
			this.pvpuavhurt = int.Parse(node.SelectSingleNode("pvpuavhurt").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhurtup") != null)
		{
			this.pvpuavhurtup = int.Parse(node.SelectSingleNode("pvpuavhurtup").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhp") != null)
		{
			this.pvpuavhp = int.Parse(node.SelectSingleNode("pvpuavhp").InnerText);
		}
		if (node.SelectSingleNode("pvpuavhpup") != null)
		{
			this.pvpuavhpup = int.Parse(node.SelectSingleNode("pvpuavhpup").InnerText);
		}
		if (node.SelectSingleNode("pvpskillid1") != null)
		{
			this.pvpskillid1 = int.Parse(node.SelectSingleNode("pvpskillid1").InnerText);
		}
		if (node.SelectSingleNode("pvpskillid2") != null)
		{
			this.pvpskillid2 = int.Parse(node.SelectSingleNode("pvpskillid2").InnerText);
		}
		if (node.SelectSingleNode("pvpskillid3") != null)
		{
			this.pvpskillid3 = int.Parse(node.SelectSingleNode("pvpskillid3").InnerText);
		}
		if (node.SelectSingleNode("pvpskillid4") != null)
		{
			this.pvpskillid4 = int.Parse(node.SelectSingleNode("pvpskillid4").InnerText);
		}
		if (node.SelectSingleNode("pvpskillid5") != null)
		{
			this.pvpskillid5 = int.Parse(node.SelectSingleNode("pvpskillid5").InnerText);
		}
		if (node.SelectSingleNode("range") != null)
		{
			this.range = int.Parse(node.SelectSingleNode("range").InnerText);
		}
		if (node.SelectSingleNode("rangeup") != null)
		{
			this.rangeup = int.Parse(node.SelectSingleNode("rangeup").InnerText);
		}
		if (node.SelectSingleNode("maxclipnum") != null)
		{
			this.maxclipnum = int.Parse(node.SelectSingleNode("maxclipnum").InnerText);
		}
		if (node.SelectSingleNode("maxclipnumup") != null)
		{
			this.maxclipnumup = int.Parse(node.SelectSingleNode("maxclipnumup").InnerText);
		}
		if (node.SelectSingleNode("frequency") != null)
		{
			this.frequency = int.Parse(node.SelectSingleNode("frequency").InnerText);
		}
		if (node.SelectSingleNode("frequencyup") != null)
		{
			this.frequencyup = int.Parse(node.SelectSingleNode("frequencyup").InnerText);
		}
		if (node.SelectSingleNode("reload") != null)
		{
			this.reload = int.Parse(node.SelectSingleNode("reload").InnerText);
		}
		if (node.SelectSingleNode("reloadup") != null)
		{
			this.reloadup = int.Parse(node.SelectSingleNode("reloadup").InnerText);
		}
		if (node.SelectSingleNode("moverange") != null)
		{
			this.moverange = int.Parse(node.SelectSingleNode("moverange").InnerText);
		}
		if (node.SelectSingleNode("moverangeup") != null)
		{
			this.moverangeup = int.Parse(node.SelectSingleNode("moverangeup").InnerText);
		}
		if (node.SelectSingleNode("movespeed") != null)
		{
			this.movespeed = int.Parse(node.SelectSingleNode("movespeed").InnerText);
		}
		if (node.SelectSingleNode("movespeedup") != null)
		{
			this.movespeedup = int.Parse(node.SelectSingleNode("movespeedup").InnerText);
		}
		if (node.SelectSingleNode("hatred") != null)
		{
			this.hatred = int.Parse(node.SelectSingleNode("hatred").InnerText);
		}
		if (node.SelectSingleNode("quality") != null)
		{
			this.quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("needlevel") != null)
		{
			this.needlevel = int.Parse(node.SelectSingleNode("needlevel").InnerText);
		}
		if (node.SelectSingleNode("itemparameterid1") != null)
		{
			this.itemparameterid1 = int.Parse(node.SelectSingleNode("itemparameterid1").InnerText);
		}
		if (node.SelectSingleNode("itemparameterid2") != null)
		{
			this.itemparameterid2 = int.Parse(node.SelectSingleNode("itemparameterid2").InnerText);
		}
		if (node.SelectSingleNode("itemparameterid3") != null)
		{
			this.itemparameterid3 = int.Parse(node.SelectSingleNode("itemparameterid3").InnerText);
		}
		// Last tag read. A new field needs a block here and a matching placeholder and argument in
		// ToString.
		if (node.SelectSingleNode("uavrandomid") != null)
		{
			this.uavrandomid = int.Parse(node.SelectSingleNode("uavrandomid").InnerText);
		}
	}

	public override string ToString()
	{
		// The output begins "UavcontainerScript:[," with a stray comma. Placeholders {0} to {51}
		// must match the 52 arguments in order. A missing argument makes string.Format throw, and
		// a shifted one prints values under the wrong labels.
		return string.Format("UavcontainerScript:[,id={0},name={1},uiid={2},performanceid={3},qualitytype={4},shape={5},follow={6},hurtplus={7},hurtplusup={8},hpplus={9},hpplusup={10},hurt={11},hurtup={12},hp={13},hpup={14},skillid1={15},skillid2={16},skillid3={17},skillid4={18},skillid5={19},pvpdamage={20},pvphp={21},pvpweight={22},pvpfspeed={23},pvpuavhurt={24},pvpuavhurtup={25},pvpuavhp={26},pvpuavhpup={27},pvpskillid1={28},pvpskillid2={29},pvpskillid3={30},pvpskillid4={31},pvpskillid5={32},range={33},rangeup={34},maxclipnum={35},maxclipnumup={36},frequency={37},frequencyup={38},reload={39},reloadup={40},moverange={41},moverangeup={42},movespeed={43},movespeedup={44},hatred={45},quality={46},needlevel={47},itemparameterid1={48},itemparameterid2={49},itemparameterid3={50},uavrandomid={51}]", id, name, uiid, performanceid, qualitytype, shape, follow, hurtplus, hurtplusup, hpplus, hpplusup, hurt, hurtup, hp, hpup, skillid1, skillid2, skillid3, skillid4, skillid5, pvpdamage, pvphp, pvpweight, pvpfspeed, pvpuavhurt, pvpuavhurtup, pvpuavhp, pvpuavhpup, pvpskillid1, pvpskillid2, pvpskillid3, pvpskillid4, pvpskillid5, range, rangeup, maxclipnum, maxclipnumup, frequency, frequencyup, reload, reloadup, moverange, moverangeup, movespeed, movespeedup, hatred, quality, needlevel, itemparameterid1, itemparameterid2, itemparameterid3, uavrandomid);
	}
}
