/*
 * Defines configuration records that are filled from XML. Each class derives from ScriptableBase
 * and overrides Parse, which looks up one child element per field by name and converts its text
 * into the matching public field. Absent elements are skipped, so those fields keep whatever they
 * held before the call. On a fresh instance from the parameterless constructor, that is the type
 * default. Integers go through int.Parse, floats through float.Parse with the invariant culture,
 * and list-valued elements through the inherited ParseToIntArr or ParseToStrArr helpers. ToString
 * writes every field back out on one line, in declaration order.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// A flat record of numeric settings plus two integer-array fields, filled from one XML element
/// whose children carry the field names exactly, case included. XPath name tests are
/// case-sensitive, so an element spelled coeffdivisor would not fill coeffDivisor. [Serializable]
/// lets .NET and Unity serialization handle the public fields.
/// </summary>
[Serializable]
public class EquipattributeScript : ScriptableBase
{
	/// <summary>
	/// Every record type here reads id and name the same way. Nothing in Parse checks that id is
	/// unique across records.
	/// </summary>
	public int id;
	public string name;
	public int damage;
	public int weight;
	public int range;
	public int explosiontime;
	public int fspeed;
	public int fireNum;
	public int iniclipnum;
	public int sclipbnum;
	public int maxclipnum;
	public int reloadtime;
	public int duration;
	public int shotdecrease;
	public int idleafterfire;
	public int coeffDivisor;
	public int penetratepower;
	public int penetratearm;
	public int sightType;
	/// <summary>
	/// Stays null unless a specialatt element is present, because Parse assigns it only inside the
	/// null check. The same holds for uavskill.
	/// </summary>
	public int[] specialatt;
	public int ballisticidle;
	public int ballisticwalk;
	public int ballisticjump;
	public int ballisticsquat;
	/// <summary>
	/// The accuracy and aim values are floats, but zinaccuracy1 and zinaccuracy2 in between are
	/// ints. Their XML text must therefore be whole numbers, and a value such as 1.5 makes
	/// int.Parse throw FormatException.
	/// </summary>
	public float accuracy;
	public float accuracydivisor;
	public float accuracymax;
	public float minaccuracy;
	public int zinaccuracy1;
	public int zinaccuracy2;
	public float aimminrange;
	public float aimrange;
	public float aimintensify;
	public float aimspeed;
	public int penetratelevel;
	public int[] uavskill;
	public int effectTargetType;
	
	/// <summary>
	/// Lets a caller create an empty instance and fill it afterwards through Parse. Until then
	/// every field is 0, 0f or null.
	/// </summary>
	public EquipattributeScript(){}

	/// <summary>
	/// Each field follows one pattern. SelectSingleNode with a bare name is an XPath child test
	/// that finds the first direct child of node with that name, and a second identical lookup then
	/// reads its InnerText. Later duplicates are ignored, and a missing element leaves its field
	/// unchanged, so two Parse calls on one instance merge both elements. Non-numeric text throws
	/// FormatException and values beyond int range throw OverflowException. Either exception stops
	/// Parse part way, leaving earlier fields already set and later ones untouched.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			// Unlike the float fields, int.Parse here is given no culture, so it reads with the
			// current culture's number settings.
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			// InnerText is stored as is, without trimming, so any whitespace inside the element
			// becomes part of name.
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("damage") != null)
		{
			damage = int.Parse(node.SelectSingleNode("damage").InnerText);
		}
		if (node.SelectSingleNode("weight") != null)
		{
			weight = int.Parse(node.SelectSingleNode("weight").InnerText);
		}
		if (node.SelectSingleNode("range") != null)
		{
			range = int.Parse(node.SelectSingleNode("range").InnerText);
		}
		if (node.SelectSingleNode("explosiontime") != null)
		{
			explosiontime = int.Parse(node.SelectSingleNode("explosiontime").InnerText);
		}
		if (node.SelectSingleNode("fspeed") != null)
		{
			fspeed = int.Parse(node.SelectSingleNode("fspeed").InnerText);
		}
		if (node.SelectSingleNode("fireNum") != null)
		{
			fireNum = int.Parse(node.SelectSingleNode("fireNum").InnerText);
		}
		if (node.SelectSingleNode("iniclipnum") != null)
		{
			iniclipnum = int.Parse(node.SelectSingleNode("iniclipnum").InnerText);
		}
		if (node.SelectSingleNode("sclipbnum") != null)
		{
			sclipbnum = int.Parse(node.SelectSingleNode("sclipbnum").InnerText);
		}
		if (node.SelectSingleNode("maxclipnum") != null)
		{
			maxclipnum = int.Parse(node.SelectSingleNode("maxclipnum").InnerText);
		}
		if (node.SelectSingleNode("reloadtime") != null)
		{
			reloadtime = int.Parse(node.SelectSingleNode("reloadtime").InnerText);
		}
		if (node.SelectSingleNode("duration") != null)
		{
			duration = int.Parse(node.SelectSingleNode("duration").InnerText);
		}
		if (node.SelectSingleNode("shotdecrease") != null)
		{
			shotdecrease = int.Parse(node.SelectSingleNode("shotdecrease").InnerText);
		}
		if (node.SelectSingleNode("idleafterfire") != null)
		{
			idleafterfire = int.Parse(node.SelectSingleNode("idleafterfire").InnerText);
		}
		if (node.SelectSingleNode("coeffDivisor") != null)
		{
			coeffDivisor = int.Parse(node.SelectSingleNode("coeffDivisor").InnerText);
		}
		if (node.SelectSingleNode("penetratepower") != null)
		{
			penetratepower = int.Parse(node.SelectSingleNode("penetratepower").InnerText);
		}
		if (node.SelectSingleNode("penetratearm") != null)
		{
			penetratearm = int.Parse(node.SelectSingleNode("penetratearm").InnerText);
		}
		if (node.SelectSingleNode("sightType") != null)
		{
			sightType = int.Parse(node.SelectSingleNode("sightType").InnerText);
		}
		if (node.SelectSingleNode("specialatt") != null)
		{
			// The whole element text goes to the inherited ParseToIntArr. How items are separated,
			// and what an element with no items yields, are decided there.
			specialatt = ParseToIntArr(node.SelectSingleNode("specialatt").InnerText);
		}
		if (node.SelectSingleNode("ballisticidle") != null)
		{
			ballisticidle = int.Parse(node.SelectSingleNode("ballisticidle").InnerText);
		}
		if (node.SelectSingleNode("ballisticwalk") != null)
		{
			ballisticwalk = int.Parse(node.SelectSingleNode("ballisticwalk").InnerText);
		}
		if (node.SelectSingleNode("ballisticjump") != null)
		{
			ballisticjump = int.Parse(node.SelectSingleNode("ballisticjump").InnerText);
		}
		if (node.SelectSingleNode("ballisticsquat") != null)
		{
			ballisticsquat = int.Parse(node.SelectSingleNode("ballisticsquat").InnerText);
		}
		// float.Parse uses the invariant culture, so a value like "0.5" reads the same whatever
		// the system's decimal separator; the same holds for every float field
		// below.
		if (node.SelectSingleNode("accuracy") != null)
		{
			accuracy = float.Parse(node.SelectSingleNode("accuracy").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("accuracydivisor") != null)
		{
			accuracydivisor = float.Parse(node.SelectSingleNode("accuracydivisor").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("accuracymax") != null)
		{
			accuracymax = float.Parse(node.SelectSingleNode("accuracymax").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("minaccuracy") != null)
		{
			minaccuracy = float.Parse(node.SelectSingleNode("minaccuracy").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("zinaccuracy1") != null)
		{
			zinaccuracy1 = int.Parse(node.SelectSingleNode("zinaccuracy1").InnerText);
		}
		if (node.SelectSingleNode("zinaccuracy2") != null)
		{
			zinaccuracy2 = int.Parse(node.SelectSingleNode("zinaccuracy2").InnerText);
		}
		if (node.SelectSingleNode("aimminrange") != null)
		{
			aimminrange = float.Parse(node.SelectSingleNode("aimminrange").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("aimrange") != null)
		{
			aimrange = float.Parse(node.SelectSingleNode("aimrange").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("aimintensify") != null)
		{
			aimintensify = float.Parse(node.SelectSingleNode("aimintensify").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("aimspeed") != null)
		{
			aimspeed = float.Parse(node.SelectSingleNode("aimspeed").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("penetratelevel") != null)
		{
			penetratelevel = int.Parse(node.SelectSingleNode("penetratelevel").InnerText);
		}
		if (node.SelectSingleNode("uavskill") != null)
		{
			// Built the same way as specialatt, and likewise left null when the element is absent.
			uavskill = ParseToIntArr(node.SelectSingleNode("uavskill").InnerText);
		}
		if (node.SelectSingleNode("effectTargetType") != null)
		{
			effectTargetType = int.Parse(node.SelectSingleNode("effectTargetType").InnerText);
		}
	}

	/// <summary>
	/// Placeholders {0} to {36} match the 37 arguments by position. A new field needs both a
	/// placeholder and an argument at the same index, because an index past the argument count
	/// makes string.Format throw FormatException. Null strings such as an unset name print as
	/// nothing.
	/// </summary>
	public override string ToString()
	{
		return string.Format("EquipattributeScript:[,id={0},name={1},damage={2},weight={3},range={4},explosiontime={5},fspeed={6},fireNum={7},iniclipnum={8},sclipbnum={9},maxclipnum={10},reloadtime={11},duration={12},shotdecrease={13},idleafterfire={14},coeffDivisor={15},penetratepower={16},penetratearm={17},sightType={18},specialatt={19},ballisticidle={20},ballisticwalk={21},ballisticjump={22},ballisticsquat={23},accuracy={24},accuracydivisor={25},accuracymax={26},minaccuracy={27},zinaccuracy1={28},zinaccuracy2={29},aimminrange={30},aimrange={31},aimintensify={32},aimspeed={33},penetratelevel={34},uavskill={35},effectTargetType={36}]",id ,name ,damage ,weight ,range ,explosiontime ,fspeed ,fireNum ,iniclipnum ,sclipbnum ,maxclipnum ,reloadtime ,duration ,shotdecrease ,idleafterfire ,coeffDivisor ,penetratepower ,penetratearm ,sightType ,specialatt ,ballisticidle ,ballisticwalk ,ballisticjump ,ballisticsquat ,accuracy ,accuracydivisor ,accuracymax ,minaccuracy ,zinaccuracy1 ,zinaccuracy2 ,aimminrange ,aimrange ,aimintensify ,aimspeed ,penetratelevel ,uavskill ,effectTargetType );
	}
}


/// <summary>
/// Nine of its twelve fields are floats parsed with the invariant culture. Only id and dirchange go
/// through int.Parse, so a decimal such as 0.5 in dirchange throws, and name is copied as text.
/// </summary>
[Serializable]
public class EquipballisticScript : ScriptableBase
{
	public int id;
	public string name;
	public float spreadbase;
	public float spreaddivisor;
	public float upbase;
	public float lateralbase;
	public float upmodify;
	public float lateralmodify;
	public float upmax;
	/// <summary>
	/// Field and element are both spelled latermax, unlike lateralbase and lateralmodify. Parse
	/// looks only for latermax, so an element named lateralmax would be skipped.
	/// </summary>
	public float latermax;
	public int dirchange;
	public float crosshair;
	
	public EquipballisticScript(){}

	/// <summary>
	/// Same lookup-then-read pattern as the other Parse overrides. An absent element leaves its
	/// field unchanged, and bad numeric text throws after the earlier fields are already set.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("spreadbase") != null)
		{
			// With the invariant culture the decimal separator is a dot on every machine, so 0.25
			// reads as a quarter. A comma is the invariant group separator, so it is never taken
			// as a decimal point.
			spreadbase = float.Parse(node.SelectSingleNode("spreadbase").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("spreaddivisor") != null)
		{
			spreaddivisor = float.Parse(node.SelectSingleNode("spreaddivisor").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("upbase") != null)
		{
			upbase = float.Parse(node.SelectSingleNode("upbase").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("lateralbase") != null)
		{
			lateralbase = float.Parse(node.SelectSingleNode("lateralbase").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("upmodify") != null)
		{
			upmodify = float.Parse(node.SelectSingleNode("upmodify").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("lateralmodify") != null)
		{
			lateralmodify = float.Parse(node.SelectSingleNode("lateralmodify").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("upmax") != null)
		{
			upmax = float.Parse(node.SelectSingleNode("upmax").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("latermax") != null)
		{
			latermax = float.Parse(node.SelectSingleNode("latermax").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("dirchange") != null)
		{
			dirchange = int.Parse(node.SelectSingleNode("dirchange").InnerText);
		}
		if (node.SelectSingleNode("crosshair") != null)
		{
			crosshair = float.Parse(node.SelectSingleNode("crosshair").InnerText, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Placeholders {0} to {11} follow the field order. No format provider is passed, so the floats
	/// are written with the current culture even though Parse read them with the invariant one. On
	/// some systems the output can therefore show a comma decimal separator.
	/// </summary>
	public override string ToString()
	{
		return string.Format("EquipballisticScript:[,id={0},name={1},spreadbase={2},spreaddivisor={3},upbase={4},lateralbase={5},upmodify={6},lateralmodify={7},upmax={8},latermax={9},dirchange={10},crosshair={11}]",id ,name ,spreadbase ,spreaddivisor ,upbase ,lateralbase ,upmodify ,lateralmodify ,upmax ,latermax ,dirchange ,crosshair );
	}
}


/// <summary>
/// A seven-field record, all ints except name. form1 to form3 are three separate ints rather than
/// an array, so each needs its own element.
/// </summary>
[Serializable]
public class EquipcontainerScript : ScriptableBase
{
	public int id;
	public string name;
	public int form1;
	public int form2;
	public int form3;
	public int uiid;
	/// <summary>
	/// Capital S in both the field and the element name. Because the lookup is case-sensitive, an
	/// element named suitid would not be read.
	/// </summary>
	public int Suitid;
	
	public EquipcontainerScript(){}

	/// <summary>
	/// Every numeric field here goes through int.Parse, so a decimal value in any of them throws.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("form1") != null)
		{
			form1 = int.Parse(node.SelectSingleNode("form1").InnerText);
		}
		if (node.SelectSingleNode("form2") != null)
		{
			form2 = int.Parse(node.SelectSingleNode("form2").InnerText);
		}
		if (node.SelectSingleNode("form3") != null)
		{
			form3 = int.Parse(node.SelectSingleNode("form3").InnerText);
		}
		if (node.SelectSingleNode("uiid") != null)
		{
			uiid = int.Parse(node.SelectSingleNode("uiid").InnerText);
		}
		if (node.SelectSingleNode("Suitid") != null)
		{
			Suitid = int.Parse(node.SelectSingleNode("Suitid").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("EquipcontainerScript:[,id={0},name={1},form1={2},form2={3},form3={4},uiid={5},Suitid={6}]",id ,name ,form1 ,form2 ,form3 ,uiid ,Suitid );
	}
}


/// <summary>
/// Pairs scalar ids with two integer lists, performanceid and attributeid, both built by
/// ParseToIntArr. Either list stays null when its element is absent.
/// </summary>
[Serializable]
public class EquipformScript : ScriptableBase
{
	public int id;
	public string name;
	public int uiid;
	public int[] performanceid;
	public int[] attributeid;
	/// <summary>
	/// Parsed as an int here, while EquipperformanceScript reads an element with the same name as a
	/// string. Text accepted there may therefore throw here.
	/// </summary>
	public int animation;
	public int skin;
	
	/// <summary>
	/// Fields start at defaults until Parse runs, so the two list fields are null on a new
	/// instance.
	/// </summary>
	public EquipformScript(){}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("uiid") != null)
		{
			uiid = int.Parse(node.SelectSingleNode("uiid").InnerText);
		}
		if (node.SelectSingleNode("performanceid") != null)
		{
			performanceid = ParseToIntArr(node.SelectSingleNode("performanceid").InnerText);
		}
		if (node.SelectSingleNode("attributeid") != null)
		{
			attributeid = ParseToIntArr(node.SelectSingleNode("attributeid").InnerText);
		}
		if (node.SelectSingleNode("animation") != null)
		{
			animation = int.Parse(node.SelectSingleNode("animation").InnerText);
		}
		if (node.SelectSingleNode("skin") != null)
		{
			skin = int.Parse(node.SelectSingleNode("skin").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("EquipformScript:[,id={0},name={1},uiid={2},performanceid={3},attributeid={4},animation={5},skin={6}]",id ,name ,uiid ,performanceid ,attributeid ,animation ,skin );
	}
}


/// <summary>
/// Seventeen of its twenty-five fields are strings copied straight from InnerText, which cannot
/// fail once the element exists. Only the eight ints (id, logictype, logictype1, fireParam,
/// squareid, smokerange, smoketime and autosection) can stop Parse with a parse exception.
/// </summary>
[Serializable]
public class EquipperformanceScript : ScriptableBase
{
	public int id;
	public string name;
	public int logictype;
	public int logictype1;
	public string animation;
	public int fireParam;
	public int squareid;
	public string reloadSound;
	public string fireSound;
	public string takeinSound;
	public string blastSound;
	public string firemanSound;
	public string firewallSound;
	public string fireanimation;
	public string flightanimation;
	public string blastanimation;
	public string bodyanimation;
	public int smokerange;
	public int smoketime;
	public string specialicon;
	public int autosection;
	public string firstgunfire;
	public string thirdgunfire;
	public string killui;
	public string killanimation;
	
	public EquipperformanceScript(){}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("logictype") != null)
		{
			logictype = int.Parse(node.SelectSingleNode("logictype").InnerText);
		}
		if (node.SelectSingleNode("logictype1") != null)
		{
			logictype1 = int.Parse(node.SelectSingleNode("logictype1").InnerText);
		}
		// Stored as raw text, so any content is accepted, unlike the int animation field in
		// EquipformScript.
		if (node.SelectSingleNode("animation") != null)
		{
			animation = node.SelectSingleNode("animation").InnerText;
		}
		if (node.SelectSingleNode("fireParam") != null)
		{
			fireParam = int.Parse(node.SelectSingleNode("fireParam").InnerText);
		}
		if (node.SelectSingleNode("squareid") != null)
		{
			squareid = int.Parse(node.SelectSingleNode("squareid").InnerText);
		}
		if (node.SelectSingleNode("reloadSound") != null)
		{
			reloadSound = node.SelectSingleNode("reloadSound").InnerText;
		}
		if (node.SelectSingleNode("fireSound") != null)
		{
			fireSound = node.SelectSingleNode("fireSound").InnerText;
		}
		if (node.SelectSingleNode("takeinSound") != null)
		{
			takeinSound = node.SelectSingleNode("takeinSound").InnerText;
		}
		if (node.SelectSingleNode("blastSound") != null)
		{
			blastSound = node.SelectSingleNode("blastSound").InnerText;
		}
		if (node.SelectSingleNode("firemanSound") != null)
		{
			firemanSound = node.SelectSingleNode("firemanSound").InnerText;
		}
		if (node.SelectSingleNode("firewallSound") != null)
		{
			firewallSound = node.SelectSingleNode("firewallSound").InnerText;
		}
		if (node.SelectSingleNode("fireanimation") != null)
		{
			fireanimation = node.SelectSingleNode("fireanimation").InnerText;
		}
		if (node.SelectSingleNode("flightanimation") != null)
		{
			flightanimation = node.SelectSingleNode("flightanimation").InnerText;
		}
		if (node.SelectSingleNode("blastanimation") != null)
		{
			blastanimation = node.SelectSingleNode("blastanimation").InnerText;
		}
		if (node.SelectSingleNode("bodyanimation") != null)
		{
			bodyanimation = node.SelectSingleNode("bodyanimation").InnerText;
		}
		if (node.SelectSingleNode("smokerange") != null)
		{
			// smokerange and smoketime are read as whole numbers. Values such as 2.5 throw rather
			// than being rounded.
			smokerange = int.Parse(node.SelectSingleNode("smokerange").InnerText);
		}
		if (node.SelectSingleNode("smoketime") != null)
		{
			smoketime = int.Parse(node.SelectSingleNode("smoketime").InnerText);
		}
		if (node.SelectSingleNode("specialicon") != null)
		{
			specialicon = node.SelectSingleNode("specialicon").InnerText;
		}
		if (node.SelectSingleNode("autosection") != null)
		{
			autosection = int.Parse(node.SelectSingleNode("autosection").InnerText);
		}
		if (node.SelectSingleNode("firstgunfire") != null)
		{
			firstgunfire = node.SelectSingleNode("firstgunfire").InnerText;
		}
		if (node.SelectSingleNode("thirdgunfire") != null)
		{
			thirdgunfire = node.SelectSingleNode("thirdgunfire").InnerText;
		}
		if (node.SelectSingleNode("killui") != null)
		{
			killui = node.SelectSingleNode("killui").InnerText;
		}
		if (node.SelectSingleNode("killanimation") != null)
		{
			killanimation = node.SelectSingleNode("killanimation").InnerText;
		}
	}

	/// <summary>
	/// Placeholders {0} to {24} match the twenty-five fields in order. Null strings print as
	/// nothing, so a missing sound element and an empty one look the same in the output.
	/// </summary>
	public override string ToString()
	{
		return string.Format("EquipperformanceScript:[,id={0},name={1},logictype={2},logictype1={3},animation={4},fireParam={5},squareid={6},reloadSound={7},fireSound={8},takeinSound={9},blastSound={10},firemanSound={11},firewallSound={12},fireanimation={13},flightanimation={14},blastanimation={15},bodyanimation={16},smokerange={17},smoketime={18},specialicon={19},autosection={20},firstgunfire={21},thirdgunfire={22},killui={23},killanimation={24}]",id ,name ,logictype ,logictype1 ,animation ,fireParam ,squareid ,reloadSound ,fireSound ,takeinSound ,blastSound ,firemanSound ,firewallSound ,fireanimation ,flightanimation ,blastanimation ,bodyanimation ,smokerange ,smoketime ,specialicon ,autosection ,firstgunfire ,thirdgunfire ,killui ,killanimation );
	}
}


/// <summary>
/// The widest record. It mixes strings, two string lists from ParseToStrArr, one integer list, and
/// fourteen numbered ints, data1 to data14. Those are separate fields, each with its own element,
/// rather than one array.
/// </summary>
[Serializable]
public class EquipuiScript : ScriptableBase
{
	public int id;
	public string name;
	public string description;
	public string[] source;
	public string[] buffdes;
	public string abbreviation;
	public string picid;
	/// <summary>
	/// icon is an int while picid and spriteid are strings, so only icon's XML text has to be
	/// numeric.
	/// </summary>
	public int icon;
	public string spriteid;
	public int specialaction;
	public int specialSound;
	public int weaponsoft;
	public int position;
	public int serverclass;
	public int subclass;
	public int quality;
	public int[] exhibition;
	/// <summary>
	/// Each dataN reads only an element named exactly dataN. Adding another one takes a new field,
	/// a new lookup in Parse, and a new placeholder and argument in ToString.
	/// </summary>
	public int data1;
	public int data2;
	public int data3;
	public int data4;
	public int data5;
	public int data6;
	public int data7;
	public int data8;
	public int data9;
	public int data10;
	public int data11;
	public int data12;
	public int data13;
	public int data14;
	public int qualityclass;
	/// <summary>
	/// Read as an int, not a bool, so the XML must hold a number. Text such as true makes int.Parse
	/// throw.
	/// </summary>
	public int issuper;
	public string thirdform;
	public string video;
	
	public EquipuiScript(){}

	/// <summary>
	/// Runs top to bottom in declaration order. A bad number in data7, for example, leaves data1 to
	/// data6 set and data8 onward unchanged.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("description") != null)
		{
			description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("source") != null)
		{
			// source and buffdes use the string-list helper, while exhibition uses the integer
			// one. Each stays null if its element is missing.
			source = ParseToStrArr(node.SelectSingleNode("source").InnerText);
		}
		if (node.SelectSingleNode("buffdes") != null)
		{
			buffdes = ParseToStrArr(node.SelectSingleNode("buffdes").InnerText);
		}
		if (node.SelectSingleNode("abbreviation") != null)
		{
			abbreviation = node.SelectSingleNode("abbreviation").InnerText;
		}
		if (node.SelectSingleNode("picid") != null)
		{
			picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("icon") != null)
		{
			icon = int.Parse(node.SelectSingleNode("icon").InnerText);
		}
		if (node.SelectSingleNode("spriteid") != null)
		{
			spriteid = node.SelectSingleNode("spriteid").InnerText;
		}
		if (node.SelectSingleNode("specialaction") != null)
		{
			specialaction = int.Parse(node.SelectSingleNode("specialaction").InnerText);
		}
		if (node.SelectSingleNode("specialSound") != null)
		{
			specialSound = int.Parse(node.SelectSingleNode("specialSound").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft") != null)
		{
			weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		}
		if (node.SelectSingleNode("position") != null)
		{
			position = int.Parse(node.SelectSingleNode("position").InnerText);
		}
		if (node.SelectSingleNode("serverclass") != null)
		{
			serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
		}
		if (node.SelectSingleNode("subclass") != null)
		{
			subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
		}
		if (node.SelectSingleNode("quality") != null)
		{
			quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("exhibition") != null)
		{
			exhibition = ParseToIntArr(node.SelectSingleNode("exhibition").InnerText);
		}
		if (node.SelectSingleNode("data1") != null)
		{
			data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		}
		if (node.SelectSingleNode("data2") != null)
		{
			data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
		}
		if (node.SelectSingleNode("data3") != null)
		{
			data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
		}
		if (node.SelectSingleNode("data4") != null)
		{
			data4 = int.Parse(node.SelectSingleNode("data4").InnerText);
		}
		if (node.SelectSingleNode("data5") != null)
		{
			data5 = int.Parse(node.SelectSingleNode("data5").InnerText);
		}
		if (node.SelectSingleNode("data6") != null)
		{
			data6 = int.Parse(node.SelectSingleNode("data6").InnerText);
		}
		if (node.SelectSingleNode("data7") != null)
		{
			data7 = int.Parse(node.SelectSingleNode("data7").InnerText);
		}
		if (node.SelectSingleNode("data8") != null)
		{
			data8 = int.Parse(node.SelectSingleNode("data8").InnerText);
		}
		if (node.SelectSingleNode("data9") != null)
		{
			data9 = int.Parse(node.SelectSingleNode("data9").InnerText);
		}
		if (node.SelectSingleNode("data10") != null)
		{
			data10 = int.Parse(node.SelectSingleNode("data10").InnerText);
		}
		if (node.SelectSingleNode("data11") != null)
		{
			data11 = int.Parse(node.SelectSingleNode("data11").InnerText);
		}
		if (node.SelectSingleNode("data12") != null)
		{
			data12 = int.Parse(node.SelectSingleNode("data12").InnerText);
		}
		if (node.SelectSingleNode("data13") != null)
		{
			data13 = int.Parse(node.SelectSingleNode("data13").InnerText);
		}
		if (node.SelectSingleNode("data14") != null)
		{
			data14 = int.Parse(node.SelectSingleNode("data14").InnerText);
		}
		if (node.SelectSingleNode("qualityclass") != null)
		{
			qualityclass = int.Parse(node.SelectSingleNode("qualityclass").InnerText);
		}
		if (node.SelectSingleNode("issuper") != null)
		{
			issuper = int.Parse(node.SelectSingleNode("issuper").InnerText);
		}
		if (node.SelectSingleNode("thirdform") != null)
		{
			thirdform = node.SelectSingleNode("thirdform").InnerText;
		}
		if (node.SelectSingleNode("video") != null)
		{
			video = node.SelectSingleNode("video").InnerText;
		}
	}

	/// <summary>
	/// Placeholders {0} to {34} cover all 35 fields in declaration order. Keeping field order and
	/// placeholder order aligned is what keeps each label next to its own value.
	/// </summary>
	public override string ToString()
	{
		return string.Format("EquipuiScript:[,id={0},name={1},description={2},source={3},buffdes={4},abbreviation={5},picid={6},icon={7},spriteid={8},specialaction={9},specialSound={10},weaponsoft={11},position={12},serverclass={13},subclass={14},quality={15},exhibition={16},data1={17},data2={18},data3={19},data4={20},data5={21},data6={22},data7={23},data8={24},data9={25},data10={26},data11={27},data12={28},data13={29},data14={30},qualityclass={31},issuper={32},thirdform={33},video={34}]",id ,name ,description ,source ,buffdes ,abbreviation ,picid ,icon ,spriteid ,specialaction ,specialSound ,weaponsoft ,position ,serverclass ,subclass ,quality ,exhibition ,data1 ,data2 ,data3 ,data4 ,data5 ,data6 ,data7 ,data8 ,data9 ,data10 ,data11 ,data12 ,data13 ,data14 ,qualityclass ,issuper ,thirdform ,video );
	}
}


/// <summary>
/// A four-field record: id, the text des, and two integer amounts, gold and diamond. Parse accepts
/// any value int.Parse does, including negatives such as -10.
/// </summary>
[Serializable]
public class ExchangeScript : ScriptableBase
{
	public int id;
	public string des;
	public int gold;
	public int diamond;
	
	public ExchangeScript(){}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("des") != null)
		{
			des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("gold") != null)
		{
			gold = int.Parse(node.SelectSingleNode("gold").InnerText);
		}
		if (node.SelectSingleNode("diamond") != null)
		{
			diamond = int.Parse(node.SelectSingleNode("diamond").InnerText);
		}
	}

	public override string ToString()
	{
		return string.Format("ExchangeScript:[,id={0},des={1},gold={2},diamond={3}]",id ,des ,gold ,diamond );
	}
}


/// <summary>
/// Fifteen fields, all ints except name, picid and description. Most are plain integers read with
/// the same optional lookup.
/// </summary>
[Serializable]
public class FragmentScript : ScriptableBase
{
	public int id;
	public string name;
	public string picid;
	public int quality;
	public string description;
	public int value;
	/// <summary>
	/// class is a C# keyword, so this field takes a different name. Parse maps the element to it by
	/// hand.
	/// </summary>
	public int classtype;
	public int price;
	public int weaponsid;
	public int productclass;
	public int productsubclass;
	public int weaponsoft;
	public int mun;
	public int parts;
	public int itemnum;
	
	public FragmentScript(){}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("picid") != null)
		{
			picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("quality") != null)
		{
			quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("description") != null)
		{
			description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("value") != null)
		{
			value = int.Parse(node.SelectSingleNode("value").InnerText);
		}
		// The lookup string is class, not the field name. Renaming the field leaves this string
		// alone, but renaming the XML element requires changing it here.
		if (node.SelectSingleNode("class") != null)
		{
			classtype = int.Parse(node.SelectSingleNode("class").InnerText);
		}
		if (node.SelectSingleNode("price") != null)
		{
			price = int.Parse(node.SelectSingleNode("price").InnerText);
		}
		if (node.SelectSingleNode("weaponsid") != null)
		{
			weaponsid = int.Parse(node.SelectSingleNode("weaponsid").InnerText);
		}
		if (node.SelectSingleNode("productclass") != null)
		{
			productclass = int.Parse(node.SelectSingleNode("productclass").InnerText);
		}
		if (node.SelectSingleNode("productsubclass") != null)
		{
			productsubclass = int.Parse(node.SelectSingleNode("productsubclass").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft") != null)
		{
			weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		}
		if (node.SelectSingleNode("mun") != null)
		{
			mun = int.Parse(node.SelectSingleNode("mun").InnerText);
		}
		if (node.SelectSingleNode("parts") != null)
		{
			parts = int.Parse(node.SelectSingleNode("parts").InnerText);
		}
		if (node.SelectSingleNode("itemnum") != null)
		{
			itemnum = int.Parse(node.SelectSingleNode("itemnum").InnerText);
		}
	}

	/// <summary>
	/// The label for classtype is written as class=, the element name, so the output uses XML names
	/// for every field. Placeholders {0} to {14} match the fifteen fields in order.
	/// </summary>
	public override string ToString()
	{
		return string.Format("FragmentScript:[,id={0},name={1},picid={2},quality={3},description={4},value={5},class={6},price={7},weaponsid={8},productclass={9},productsubclass={10},weaponsoft={11},mun={12},parts={13},itemnum={14}]",id ,name ,picid ,quality ,description ,value ,classtype ,price ,weaponsid ,productclass ,productsubclass ,weaponsoft ,mun ,parts ,itemnum );
	}
}
