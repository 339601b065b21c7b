/*
 * Holds one raid monster row read from XML by Parse and printed by ToString, mixing integer, text
 * and float fields. The three floats are parsed with the invariant culture and the integers with
 * int.Parse under the current culture. The text fields, including model, sound_die, icon and the
 * two effects fields, are stored as raw inner text.
 */
using System.Xml;
using System.Globalization;
[System.Serializable]
public class RaidmonsterScript : ScriptableBase
{
	public int id;
	public string name;
	public int level;
	public int type;
	public string model;
	public int txu;
	public float modelradius;
	public float scale;
	public string sound_die;
	public string icon;
	public string borneffects;
	public string deadeffects;
	public float flyheight;
	/// <summary>
	/// Leaves ints and floats at 0 and strings at null; only Parse fills them.
	/// </summary>
	public RaidmonsterScript() {
	}
	#region implemented abstract members of ScriptableBase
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
		if(node.SelectSingleNode("level") != null)
		{
			this.level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if(node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("model") != null)
		{
			this.model = node.SelectSingleNode("model").InnerText;
		}
		if(node.SelectSingleNode("txu") != null)
		{
			this.txu = int.Parse(node.SelectSingleNode("txu").InnerText);
		}
		// float.Parse uses the invariant culture, so a table written with a dot decimal point reads
		// the same on every system.
		if(node.SelectSingleNode("modelradius") != null)
		{
			// The invariant culture treats a comma as a thousands separator, so 0.75 reads as 0.75
			// but 1,5 reads as 15, not 1.5. Empty text throws FormatException.
			this.modelradius = float.Parse(node.SelectSingleNode("modelradius").InnerText, CultureInfo.InvariantCulture);
		}
		if(node.SelectSingleNode("scale") != null)
		{
			this.scale = float.Parse(node.SelectSingleNode("scale").InnerText, CultureInfo.InvariantCulture);
		}
		if(node.SelectSingleNode("sound_die") != null)
		{
			this.sound_die = node.SelectSingleNode("sound_die").InnerText;
		}
		if(node.SelectSingleNode("icon") != null)
		{
			this.icon = node.SelectSingleNode("icon").InnerText;
		}
		if(node.SelectSingleNode("borneffects") != null)
		{
			this.borneffects = node.SelectSingleNode("borneffects").InnerText;
		}
		if(node.SelectSingleNode("deadeffects") != null)
		{
			this.deadeffects = node.SelectSingleNode("deadeffects").InnerText;
		}
		// flyheight goes through the same invariant-culture float parsing.
		if(node.SelectSingleNode("flyheight") != null)
		{
			this.flyheight = float.Parse(node.SelectSingleNode("flyheight").InnerText, CultureInfo.InvariantCulture);
		}
	}

	public override string ToString ()
	{
		// The floats are formatted with the current culture here, so output can show 0,75 where
		// the XML held 0.75.
		return string.Format("RaidmonsterScript:[,id={0},name={1},level={2},type={3},model={4},txu={5},modelradius={6},scale={7},sound_die={8},icon={9},borneffects={10},deadeffects={11},flyheight={12}]"
			,id,name,level,type,model,txu,modelradius,scale,sound_die,icon,borneffects,deadeffects,flyheight);
	}
	#endregion


}
