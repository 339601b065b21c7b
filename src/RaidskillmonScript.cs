/*
 * Holds one raid skill row read from XML and printed by ToString. The ready_ fields mirror the
 * unprefixed group (anim, eff, bon, pos, time_before, sound) one for one, and four projectile
 * fields follow. id, ready_time_before and time_before are the only integers, curvity and
 * shake_radius are floats, and every other field is raw text. Call Parse on an instance made by
 * the empty constructor; any field without its element stays null or 0.
 */
using System.Xml;
using System.Globalization;
[System.Serializable]
public class RaidskillmonScript : ScriptableBase
{
	public int id;
	public string name;
	public string ready_anim;
	public string ready_eff;
	public string ready_bon;
	/// <summary>
	/// Kept as unparsed text; whatever structure its value has is left to the code that reads this
	/// field, as with pos and the projectile position and rotation fields.
	/// </summary>
	public string ready_pos;
	public int ready_time_before;
	public string ready_sound;
	public string anim;
	public string eff;
	public string bon;
	public string pos;
	public int time_before;
	public string sound;
	public string projectile;
	public string projectile_dead;
	public string projectile_oripos;
	public string projectile_orirot;
	public float curvity;
	public float shake_radius;
	public RaidskillmonScript() {
	}
	#region implemented abstract members of ScriptableBase
	/// <summary>
	/// The string reads cannot throw on their content, so a malformed position or projectile value
	/// passes Parse unchecked. Only the three integer reads and the two float reads can fail, with
	/// FormatException on empty or non-numeric text.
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
		if(node.SelectSingleNode("ready_anim") != null)
		{
			this.ready_anim = node.SelectSingleNode("ready_anim").InnerText;
		}
		if(node.SelectSingleNode("ready_eff") != null)
		{
			this.ready_eff = node.SelectSingleNode("ready_eff").InnerText;
		}
		if(node.SelectSingleNode("ready_bon") != null)
		{
			this.ready_bon = node.SelectSingleNode("ready_bon").InnerText;
		}
		if(node.SelectSingleNode("ready_pos") != null)
		{
			this.ready_pos = node.SelectSingleNode("ready_pos").InnerText;
		}
		if(node.SelectSingleNode("ready_time_before") != null)
		{
			// An integer read, unlike the text fields around it, so this element must hold a whole
			// number; the same applies to time_before.
			this.ready_time_before = int.Parse(node.SelectSingleNode("ready_time_before").InnerText);
		}
		if(node.SelectSingleNode("ready_sound") != null)
		{
			this.ready_sound = node.SelectSingleNode("ready_sound").InnerText;
		}
		if(node.SelectSingleNode("anim") != null)
		{
			this.anim = node.SelectSingleNode("anim").InnerText;
		}
		if(node.SelectSingleNode("eff") != null)
		{
			this.eff = node.SelectSingleNode("eff").InnerText;
		}
		if(node.SelectSingleNode("bon") != null)
		{
			this.bon = node.SelectSingleNode("bon").InnerText;
		}
		if(node.SelectSingleNode("pos") != null)
		{
			this.pos = node.SelectSingleNode("pos").InnerText;
		}
		if(node.SelectSingleNode("time_before") != null)
		{
			this.time_before = int.Parse(node.SelectSingleNode("time_before").InnerText);
		}
		if(node.SelectSingleNode("sound") != null)
		{
			this.sound = node.SelectSingleNode("sound").InnerText;
		}
		if(node.SelectSingleNode("projectile") != null)
		{
			this.projectile = node.SelectSingleNode("projectile").InnerText;
		}
		if(node.SelectSingleNode("projectile_dead") != null)
		{
			this.projectile_dead = node.SelectSingleNode("projectile_dead").InnerText;
		}
		if(node.SelectSingleNode("projectile_oripos") != null)
		{
			this.projectile_oripos = node.SelectSingleNode("projectile_oripos").InnerText;
		}
		if(node.SelectSingleNode("projectile_orirot") != null)
		{
			this.projectile_orirot = node.SelectSingleNode("projectile_orirot").InnerText;
		}
		// curvity and shake_radius use invariant-culture float parsing, the same as the raid
		// monster floats.
		if(node.SelectSingleNode("curvity") != null)
		{
			// Float parsing with the invariant culture allows a sign and an exponent, so -0.5
			// reads as -0.5 and 2e-1 reads as 0.2.
			this.curvity = float.Parse(node.SelectSingleNode("curvity").InnerText, CultureInfo.InvariantCulture);
		}
		if(node.SelectSingleNode("shake_radius") != null)
		{
			this.shake_radius = float.Parse(node.SelectSingleNode("shake_radius").InnerText, CultureInfo.InvariantCulture);
		}
	}

	public override string ToString ()
	{
		// Placeholders 0 to 19 must match the twenty arguments in order. curvity and shake_radius
		// are written with the current culture's decimal separator.
		return string.Format("RaidskillmonScript:[,id={0},name={1},ready_anim={2},ready_eff={3},ready_bon={4},ready_pos={5},ready_time_before={6},ready_sound={7},anim={8},eff={9},bon={10},pos={11},time_before={12},sound={13},projectile={14},projectile_dead={15},projectile_oripos={16},projectile_orirot={17},curvity={18},shake_radius={19}]"
			,id,name,ready_anim,ready_eff,ready_bon,ready_pos,ready_time_before,ready_sound,anim,eff,bon,pos,time_before,sound,projectile,projectile_dead,projectile_oripos,projectile_orirot,curvity,shake_radius);
	}
	#endregion


}
