/*
 * Defines record types that each read one XML element into public fields and can print themselves
 * as a single line of text. Every class derives from ScriptableBase, overrides Parse(XmlNode) and
 * ToString, and has an empty constructor, so a new instance starts with 0 or null in each field
 * until Parse runs. Parse looks up child elements by name and sets a field only when its element
 * exists. Integer fields go through int.Parse, plain text fields take InnerText as it is, and
 * list-like fields go through the ParseToStrArr or ParseToIntArr helpers. No state is shared
 * between instances.
 */
using System;
using System.Xml;

/// <summary>
/// Holds one record with display, stat, PvP, range, clip and media settings. The pairs named X and
/// Xup (hurt/hurtup, hp/hpup, range/rangeup, maxclipnum/maxclipnumup and others) are stored as
/// separate ints, and nothing here combines them.
/// </summary>
[Serializable]
	public class UavuiScript : ScriptableBase
	{
		public int id;
		public String name;
		public String icon;
		public String picid;
		public String iconunm;
		public int label;
		public int serverclass;
		public int weaponsoft;
		public int position;
		public int group;
		public int rd;
		public String grade;
		public int quality;
		public int advanced;
		public int needlevel;
		public int exhibition;
		public int classtype;
		public int level;
		public int gold;
		public int hurtplus;
		public int hurtplusup;
		public int hpplus;
		public int hpplusup;
		public int hurt;
		public int hurtup;
		public int hp;
		public int hpup;
		public int skill1;
		public int skill2;
		public int pvphp;
		public int pvpdamage;
		public int pvpweight;
		public int pvpfspeed;
		public int pvpuavhurt;
		public int pvpuavhurtup;
		public int pvpuavhp;
		public int pvpuavhpup;
		public int pvpskill1;
		public int pvpskill2;
		public int range;
		public int rangeup;
		public int maxclipnum;
		public int maxclipnumup;
		/// <summary>
		/// Filled only from the "source" element, by handing its whole text to ParseToStrArr. It
		/// stays null when that element is missing.
		/// </summary>
		public String[] source;
		public int preview;
		/// <summary>
		/// Filled by ParseToIntArr from the "moveaddress" element's text. It stays null when the
		/// element is absent, so callers must check for null before indexing.
		/// </summary>
		public int[] moveaddress;
		public String des;
		public String video;

		/// <summary>
		/// Sets nothing, so every int field starts at 0 and every string or array starts at null
		/// until Parse assigns it.
		/// </summary>
		public UavuiScript()
		{
			
		}

		/// <summary>
		/// Reads each field from the child element of the same name, matched case-sensitively, in
		/// the order the fields are declared. When an element is missing, its field keeps its
		/// current value, so calling Parse again on a reused instance merges the new values over
		/// the old ones. If any int.Parse throws, the fields before it are already assigned and the
		/// later ones are left untouched. Duplicate child elements are harmless, because
		/// SelectSingleNode returns only the first match.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			// The element is looked up twice, once for the null test and once for the read. Both
			// lookups return the same first child named "id".
			if (node.SelectSingleNode ("id") !=null) {
				// int.Parse accepts surrounding whitespace and an optional sign, so "<id> 42
				// </id>" gives 42. An empty element ("") or text such as "4a" throws
				// FormatException, and "2147483648" throws OverflowException. Either exception
				// escapes Parse.
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			// String fields never throw. An empty "<name/>" gives "", not null, so null here means
			// only that the element was absent. InnerText also joins the text of any nested child
			// elements.
			if (node.SelectSingleNode ("name") !=null) {
				name = node.SelectSingleNode("name").InnerText;
			}
			if (node.SelectSingleNode ("icon") !=null) {
				icon = node.SelectSingleNode("icon").InnerText;
			}
			if (node.SelectSingleNode ("picid") !=null) {
				picid = node.SelectSingleNode("picid").InnerText;
			}
			if (node.SelectSingleNode ("iconunm") !=null) {
				iconunm = node.SelectSingleNode("iconunm").InnerText;
			}
			if (node.SelectSingleNode ("label") !=null) {
				label = int.Parse(node.SelectSingleNode("label").InnerText);
			}
			if (node.SelectSingleNode ("serverclass") !=null) {
				serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
			}
			if (node.SelectSingleNode ("weaponsoft") !=null) {
				weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
			}
			if (node.SelectSingleNode ("position") !=null) {
				position = int.Parse(node.SelectSingleNode("position").InnerText);
			}
			if (node.SelectSingleNode ("group") !=null) {
				group = int.Parse(node.SelectSingleNode("group").InnerText);
			}
			if (node.SelectSingleNode ("rd") !=null) {
				rd = int.Parse(node.SelectSingleNode("rd").InnerText);
			}
			// grade is kept as raw text and is not converted to a number, unlike quality and
			// level.
			if (node.SelectSingleNode ("grade") !=null) {
				grade = node.SelectSingleNode("grade").InnerText;
			}
			if (node.SelectSingleNode ("quality") !=null) {
				quality = int.Parse(node.SelectSingleNode("quality").InnerText);
			}
			if (node.SelectSingleNode ("advanced") !=null) {
				advanced = int.Parse(node.SelectSingleNode("advanced").InnerText);
			}
			if (node.SelectSingleNode ("needlevel") !=null) {
				needlevel = int.Parse(node.SelectSingleNode("needlevel").InnerText);
			}
			if (node.SelectSingleNode ("exhibition") !=null) {
				exhibition = int.Parse(node.SelectSingleNode("exhibition").InnerText);
			}
			if (node.SelectSingleNode ("classtype") !=null) {
				classtype = int.Parse(node.SelectSingleNode("classtype").InnerText);
			}
			if (node.SelectSingleNode ("level") !=null) {
				level = int.Parse(node.SelectSingleNode("level").InnerText);
			}
			if (node.SelectSingleNode ("gold") !=null) {
				gold = int.Parse(node.SelectSingleNode("gold").InnerText);
			}
			if (node.SelectSingleNode ("hurtplus") !=null) {
				hurtplus = int.Parse(node.SelectSingleNode("hurtplus").InnerText);
			}
			if (node.SelectSingleNode ("hurtplusup") !=null) {
				hurtplusup = int.Parse(node.SelectSingleNode("hurtplusup").InnerText);
			}
			if (node.SelectSingleNode ("hpplus") !=null) {
				hpplus = int.Parse(node.SelectSingleNode("hpplus").InnerText);
			}
			if (node.SelectSingleNode ("hpplusup") !=null) {
				hpplusup = int.Parse(node.SelectSingleNode("hpplusup").InnerText);
			}
			if (node.SelectSingleNode ("hurt") !=null) {
				hurt = int.Parse(node.SelectSingleNode("hurt").InnerText);
			}
			if (node.SelectSingleNode ("hurtup") !=null) {
				hurtup = int.Parse(node.SelectSingleNode("hurtup").InnerText);
			}
			if (node.SelectSingleNode ("hp") !=null) {
				hp = int.Parse(node.SelectSingleNode("hp").InnerText);
			}
			if (node.SelectSingleNode ("hpup") !=null) {
				hpup = int.Parse(node.SelectSingleNode("hpup").InnerText);
			}
			if (node.SelectSingleNode ("skill1") !=null) {
				skill1 = int.Parse(node.SelectSingleNode("skill1").InnerText);
			}
			if (node.SelectSingleNode ("skill2") !=null) {
				skill2 = int.Parse(node.SelectSingleNode("skill2").InnerText);
			}
			if (node.SelectSingleNode ("pvphp") !=null) {
				pvphp = int.Parse(node.SelectSingleNode("pvphp").InnerText);
			}
			if (node.SelectSingleNode ("pvpdamage") !=null) {
				pvpdamage = int.Parse(node.SelectSingleNode("pvpdamage").InnerText);
			}
			if (node.SelectSingleNode ("pvpweight") !=null) {
				pvpweight = int.Parse(node.SelectSingleNode("pvpweight").InnerText);
			}
			if (node.SelectSingleNode ("pvpfspeed") !=null) {
				pvpfspeed = int.Parse(node.SelectSingleNode("pvpfspeed").InnerText);
			}
			if (node.SelectSingleNode ("pvpuavhurt") !=null) {
				pvpuavhurt = int.Parse(node.SelectSingleNode("pvpuavhurt").InnerText);
			}
			if (node.SelectSingleNode ("pvpuavhurtup") !=null) {
				pvpuavhurtup = int.Parse(node.SelectSingleNode("pvpuavhurtup").InnerText);
			}
			if (node.SelectSingleNode ("pvpuavhp") !=null) {
				pvpuavhp = int.Parse(node.SelectSingleNode("pvpuavhp").InnerText);
			}
			if (node.SelectSingleNode ("pvpuavhpup") !=null) {
				pvpuavhpup = int.Parse(node.SelectSingleNode("pvpuavhpup").InnerText);
			}
			if (node.SelectSingleNode ("pvpskill1") !=null) {
				pvpskill1 = int.Parse(node.SelectSingleNode("pvpskill1").InnerText);
			}
			if (node.SelectSingleNode ("pvpskill2") !=null) {
				pvpskill2 = int.Parse(node.SelectSingleNode("pvpskill2").InnerText);
			}
			if (node.SelectSingleNode ("range") !=null) {
				range = int.Parse(node.SelectSingleNode("range").InnerText);
			}
			if (node.SelectSingleNode ("rangeup") !=null) {
				rangeup = int.Parse(node.SelectSingleNode("rangeup").InnerText);
			}
			if (node.SelectSingleNode ("maxclipnum") !=null) {
				maxclipnum = int.Parse(node.SelectSingleNode("maxclipnum").InnerText);
			}
			if (node.SelectSingleNode ("maxclipnumup") !=null) {
				maxclipnumup = int.Parse(node.SelectSingleNode("maxclipnumup").InnerText);
			}
			// The whole InnerText is passed to ParseToStrArr in one piece, and its result replaces
			// any array set earlier.
			if (node.SelectSingleNode ("source") !=null) {
				source = ParseToStrArr(node.SelectSingleNode("source").InnerText);
			}
			if (node.SelectSingleNode ("preview") !=null) {
				preview = int.Parse(node.SelectSingleNode("preview").InnerText);
			}
			// Same pattern as source, but ParseToIntArr produces ints. Any failure it raises on
			// bad text also stops the rest of Parse, so des and video would then stay unset.
			if (node.SelectSingleNode ("moveaddress") !=null) {
				moveaddress = ParseToIntArr(node.SelectSingleNode("moveaddress").InnerText);
			}
			if (node.SelectSingleNode ("des") !=null) {
				des = node.SelectSingleNode("des").InnerText;
			}
			if (node.SelectSingleNode ("video") !=null) {
				video = node.SelectSingleNode("video").InnerText;
			}
		}
		
		/// <summary>
		/// Produces a one-line dump for logs, with every field in declaration order.
		/// </summary>
		public override String ToString()
		{
			// string.Format prints a null string as empty. The array fields source and moveaddress
			// print as their type names ("System.String[]", "System.Int32[]") rather than their
			// contents, so this text cannot tell you what those arrays hold.
			return string.Format("UavuiScript:[,id={0},name={1},icon={2},picid={3},iconunm={4},label={5},serverclass={6},weaponsoft={7},position={8},group={9},rd={10},grade={11},quality={12},advanced={13},needlevel={14},exhibition={15},classtype={16},level={17},gold={18},hurtplus={19},hurtplusup={20},hpplus={21},hpplusup={22},hurt={23},hurtup={24},hp={25},hpup={26},skill1={27},skill2={28},pvphp={29},pvpdamage={30},pvpweight={31},pvpfspeed={32},pvpuavhurt={33},pvpuavhurtup={34},pvpuavhp={35},pvpuavhpup={36},pvpskill1={37},pvpskill2={38},range={39},rangeup={40},maxclipnum={41},maxclipnumup={42},source={43},preview={44},moveaddress={45},des={46},video={47}]",id,name,icon,picid,iconunm,label,serverclass,weaponsoft,position,group,rd,grade,quality,advanced,needlevel,exhibition,classtype,level,gold,hurtplus,hurtplusup,hpplus,hpplusup,hurt,hurtup,hp,hpup,skill1,skill2,pvphp,pvpdamage,pvpweight,pvpfspeed,pvpuavhurt,pvpuavhurtup,pvpuavhp,pvpuavhpup,pvpskill1,pvpskill2,range,rangeup,maxclipnum,maxclipnumup,source,preview,moveaddress,des,video);
		}
	}

/// <summary>
/// Holds a small record with an id, a pic string and a description.
/// </summary>
[Serializable]
	public class VersionpicScript : ScriptableBase
	{
		public int id;
		public String pic;
		public String des;

		public VersionpicScript()
		{
			
		}

		/// <summary>
		/// Uses the same rule as the other Parse methods: an element that is present overwrites its
		/// field, and a missing one leaves it alone. Only id can throw, when its text is not a
		/// valid int.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("pic") !=null) {
				pic = node.SelectSingleNode("pic").InnerText;
			}
			if (node.SelectSingleNode ("des") !=null) {
				des = node.SelectSingleNode("des").InnerText;
			}
		}
		
		/// <summary>
		/// Both strings print as empty when they are null, so a missing element and an empty
		/// element look the same in this output.
		/// </summary>
		public override String ToString()
		{
			return string.Format("VersionpicScript:[,id={0},pic={1},des={2}]",id,pic,des);
		}
	}

/// <summary>
/// Holds one row of VIP-named settings. This class has no id field, and level is the first value
/// read.
/// </summary>
[Serializable]
	public class VipScript : ScriptableBase
	{
		public int level;
		public int exp;
		/// <summary>
		/// Array built by ParseToStrArr from the "vippic" text. The separate single string vippic1
		/// below is read directly from its own element and is not part of this array.
		/// </summary>
		public String[] vippic;
		public String chatcolor;
		public int vipexp;
		public int vipgold;
		public int vippreventko;
		public int unlockbag;
		public int exchangegold;
		public int vipmagazine;
		public int grenades;
		public int shotdiamond;
		public String des;
		public String vippic1;
		public int givingtime;
		public int versionpic;

		public VipScript()
		{
			
		}

		/// <summary>
		/// Reads sixteen fields in declaration order. The first element whose int text is malformed
		/// stops the method, leaving every later field, for example versionpic, at its prior value.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("level") !=null) {
				level = int.Parse(node.SelectSingleNode("level").InnerText);
			}
			if (node.SelectSingleNode ("exp") !=null) {
				exp = int.Parse(node.SelectSingleNode("exp").InnerText);
			}
			// This is the only non-scalar field here. It is null until a "vippic" element is seen.
			if (node.SelectSingleNode ("vippic") !=null) {
				vippic = ParseToStrArr(node.SelectSingleNode("vippic").InnerText);
			}
			// chatcolor is stored as raw text and is not checked or converted.
			if (node.SelectSingleNode ("chatcolor") !=null) {
				chatcolor = node.SelectSingleNode("chatcolor").InnerText;
			}
			if (node.SelectSingleNode ("vipexp") !=null) {
				vipexp = int.Parse(node.SelectSingleNode("vipexp").InnerText);
			}
			if (node.SelectSingleNode ("vipgold") !=null) {
				vipgold = int.Parse(node.SelectSingleNode("vipgold").InnerText);
			}
			if (node.SelectSingleNode ("vippreventko") !=null) {
				vippreventko = int.Parse(node.SelectSingleNode("vippreventko").InnerText);
			}
			if (node.SelectSingleNode ("unlockbag") !=null) {
				unlockbag = int.Parse(node.SelectSingleNode("unlockbag").InnerText);
			}
			if (node.SelectSingleNode ("exchangegold") !=null) {
				exchangegold = int.Parse(node.SelectSingleNode("exchangegold").InnerText);
			}
			if (node.SelectSingleNode ("vipmagazine") !=null) {
				vipmagazine = int.Parse(node.SelectSingleNode("vipmagazine").InnerText);
			}
			if (node.SelectSingleNode ("grenades") !=null) {
				grenades = int.Parse(node.SelectSingleNode("grenades").InnerText);
			}
			if (node.SelectSingleNode ("shotdiamond") !=null) {
				shotdiamond = int.Parse(node.SelectSingleNode("shotdiamond").InnerText);
			}
			if (node.SelectSingleNode ("des") !=null) {
				des = node.SelectSingleNode("des").InnerText;
			}
			if (node.SelectSingleNode ("vippic1") !=null) {
				vippic1 = node.SelectSingleNode("vippic1").InnerText;
			}
			if (node.SelectSingleNode ("givingtime") !=null) {
				givingtime = int.Parse(node.SelectSingleNode("givingtime").InnerText);
			}
			if (node.SelectSingleNode ("versionpic") !=null) {
				versionpic = int.Parse(node.SelectSingleNode("versionpic").InnerText);
			}
		}
		
		/// <summary>
		/// vippic prints as "System.String[]" and not as its items, because arrays do not override
		/// ToString.
		/// </summary>
		public override String ToString()
		{
			return string.Format("VipScript:[,level={0},exp={1},vippic={2},chatcolor={3},vipexp={4},vipgold={5},vippreventko={6},unlockbag={7},exchangegold={8},vipmagazine={9},grenades={10},shotdiamond={11},des={12},vippic1={13},givingtime={14},versionpic={15}]",level,exp,vippic,chatcolor,vipexp,vipgold,vippreventko,unlockbag,exchangegold,vipmagazine,grenades,shotdiamond,des,vippic1,givingtime,versionpic);
		}
	}

/// <summary>
/// Holds three ints: id, consumption and activationtime. Parse needs all of them to be valid
/// integers whenever their elements are present.
/// </summary>
[Serializable]
	public class VipactivationScript : ScriptableBase
	{
		public int id;
		public int consumption;
		public int activationtime;

		public VipactivationScript()
		{
			
		}

		/// <summary>
		/// If the "consumption" text is not a valid int, id is already set and activationtime keeps
		/// its previous value when the exception leaves.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("consumption") !=null) {
				consumption = int.Parse(node.SelectSingleNode("consumption").InnerText);
			}
			if (node.SelectSingleNode ("activationtime") !=null) {
				activationtime = int.Parse(node.SelectSingleNode("activationtime").InnerText);
			}
		}
		
		public override String ToString()
		{
			return string.Format("VipactivationScript:[,id={0},consumption={1},activationtime={2}]",id,consumption,activationtime);
		}
	}

/// <summary>
/// Holds a wider VIP record with numbered slots such as unlockbag2 and unlockbag3 and the
/// generically named data1 to data3. All are plain ints read straight from elements of the same
/// names.
/// </summary>
[Serializable]
	public class VipprivilegeScript : ScriptableBase
	{
		public int id;
		public int level;
		public int exp;
		public String[] vippic;
		public String des;
		public String vipcolor;
		public int vipexp;
		public int vipgold;
		public int vipshotdiamond;
		public int vipsweep;
		public int vipdraw;
		public int unlockbag2;
		public int unlockbag3;
		public int vipgrenades;
		public int vipdiscount;
		public int vipgift;
		public int purchasetimes;
		public int data1;
		public int data2;
		public int data3;

		public VipprivilegeScript()
		{
			
		}

		/// <summary>
		/// Matching is case-sensitive, so an element written "VipGold" would not fill vipgold,
		/// which would stay 0 on a fresh instance.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("level") !=null) {
				level = int.Parse(node.SelectSingleNode("level").InnerText);
			}
			if (node.SelectSingleNode ("exp") !=null) {
				exp = int.Parse(node.SelectSingleNode("exp").InnerText);
			}
			// This is the only field filled through ParseToStrArr. Everything else is either an
			// int or raw text.
			if (node.SelectSingleNode ("vippic") !=null) {
				vippic = ParseToStrArr(node.SelectSingleNode("vippic").InnerText);
			}
			if (node.SelectSingleNode ("des") !=null) {
				des = node.SelectSingleNode("des").InnerText;
			}
			if (node.SelectSingleNode ("vipcolor") !=null) {
				// vipcolor is kept exactly as written in the XML, with no trimming or validation.
				vipcolor = node.SelectSingleNode("vipcolor").InnerText;
			}
			if (node.SelectSingleNode ("vipexp") !=null) {
				vipexp = int.Parse(node.SelectSingleNode("vipexp").InnerText);
			}
			if (node.SelectSingleNode ("vipgold") !=null) {
				vipgold = int.Parse(node.SelectSingleNode("vipgold").InnerText);
			}
			if (node.SelectSingleNode ("vipshotdiamond") !=null) {
				vipshotdiamond = int.Parse(node.SelectSingleNode("vipshotdiamond").InnerText);
			}
			if (node.SelectSingleNode ("vipsweep") !=null) {
				vipsweep = int.Parse(node.SelectSingleNode("vipsweep").InnerText);
			}
			if (node.SelectSingleNode ("vipdraw") !=null) {
				vipdraw = int.Parse(node.SelectSingleNode("vipdraw").InnerText);
			}
			if (node.SelectSingleNode ("unlockbag2") !=null) {
				unlockbag2 = int.Parse(node.SelectSingleNode("unlockbag2").InnerText);
			}
			if (node.SelectSingleNode ("unlockbag3") !=null) {
				unlockbag3 = int.Parse(node.SelectSingleNode("unlockbag3").InnerText);
			}
			if (node.SelectSingleNode ("vipgrenades") !=null) {
				vipgrenades = int.Parse(node.SelectSingleNode("vipgrenades").InnerText);
			}
			if (node.SelectSingleNode ("vipdiscount") !=null) {
				vipdiscount = int.Parse(node.SelectSingleNode("vipdiscount").InnerText);
			}
			if (node.SelectSingleNode ("vipgift") !=null) {
				vipgift = int.Parse(node.SelectSingleNode("vipgift").InnerText);
			}
			if (node.SelectSingleNode ("purchasetimes") !=null) {
				purchasetimes = int.Parse(node.SelectSingleNode("purchasetimes").InnerText);
			}
			if (node.SelectSingleNode ("data1") !=null) {
				data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
			}
			if (node.SelectSingleNode ("data2") !=null) {
				data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
			}
			if (node.SelectSingleNode ("data3") !=null) {
				data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
			}
		}
		
		/// <summary>
		/// Formats twenty values in a fixed order. Placeholders {0} through {19} must stay aligned
		/// with the argument list when a field is added.
		/// </summary>
		public override String ToString()
		{
			return string.Format("VipprivilegeScript:[,id={0},level={1},exp={2},vippic={3},des={4},vipcolor={5},vipexp={6},vipgold={7},vipshotdiamond={8},vipsweep={9},vipdraw={10},unlockbag2={11},unlockbag3={12},vipgrenades={13},vipdiscount={14},vipgift={15},purchasetimes={16},data1={17},data2={18},data3={19}]",id,level,exp,vippic,des,vipcolor,vipexp,vipgold,vipshotdiamond,vipsweep,vipdraw,unlockbag2,unlockbag3,vipgrenades,vipdiscount,vipgift,purchasetimes,data1,data2,data3);
		}
	}

/// <summary>
/// Holds one level-keyed row with two int arrays, randomweapon and specifiedweapon, plus the
/// scalars conditions and melee.
/// </summary>
[Serializable]
	public class WeaponupScript : ScriptableBase
	{
		public int level;
		public int conditions;
		/// <summary>
		/// Null unless a "randomweapon" element exists. Callers should not assume it is non-null or
		/// non-empty.
		/// </summary>
		public int[] randomweapon;
		public int[] specifiedweapon;
		public int melee;

		public WeaponupScript()
		{
			
		}

		/// <summary>
		/// Both arrays are built independently by ParseToIntArr from their own element texts.
		/// Neither affects the other or the scalar fields.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("level") !=null) {
				level = int.Parse(node.SelectSingleNode("level").InnerText);
			}
			if (node.SelectSingleNode ("conditions") !=null) {
				conditions = int.Parse(node.SelectSingleNode("conditions").InnerText);
			}
			// The helper receives the raw InnerText, including any surrounding whitespace.
			if (node.SelectSingleNode ("randomweapon") !=null) {
				randomweapon = ParseToIntArr(node.SelectSingleNode("randomweapon").InnerText);
			}
			if (node.SelectSingleNode ("specifiedweapon") !=null) {
				specifiedweapon = ParseToIntArr(node.SelectSingleNode("specifiedweapon").InnerText);
			}
			if (node.SelectSingleNode ("melee") !=null) {
				melee = int.Parse(node.SelectSingleNode("melee").InnerText);
			}
		}
		
		public override String ToString()
		{
			// Both arrays appear as "System.Int32[]", so this output cannot be used to compare the
			// weapon lists.
			return string.Format("WeaponupScript:[,level={0},conditions={1},randomweapon={2},specifiedweapon={3},melee={4}]",level,conditions,randomweapon,specifiedweapon,melee);
		}
	}

/// <summary>
/// Holds one record whose fields are nearly all strings. Only id and miniprogramType are converted
/// to ints.
/// </summary>
[Serializable]
	public class WxconfigScript : ScriptableBase
	{
		public int id;
		public String userName;
		public String path;
		/// <summary>
		/// playerID is kept as a string, so leading zeros or non-digit characters survive
		/// unchanged.
		/// </summary>
		public String playerID;
		public String playerName;
		public int miniprogramType;
		/// <summary>
		/// registerTime is stored as raw text. Nothing here parses or checks it as a date.
		/// </summary>
		public String registerTime;
		public String des;

		public WxconfigScript()
		{
			
		}

		/// <summary>
		/// Only id and miniprogramType can throw during parsing. The six string fields accept any
		/// text, including empty text.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("userName") !=null) {
				userName = node.SelectSingleNode("userName").InnerText;
			}
			if (node.SelectSingleNode ("path") !=null) {
				path = node.SelectSingleNode("path").InnerText;
			}
			if (node.SelectSingleNode ("playerID") !=null) {
				playerID = node.SelectSingleNode("playerID").InnerText;
			}
			if (node.SelectSingleNode ("playerName") !=null) {
				playerName = node.SelectSingleNode("playerName").InnerText;
			}
			if (node.SelectSingleNode ("miniprogramType") !=null) {
				miniprogramType = int.Parse(node.SelectSingleNode("miniprogramType").InnerText);
			}
			if (node.SelectSingleNode ("registerTime") !=null) {
				registerTime = node.SelectSingleNode("registerTime").InnerText;
			}
			if (node.SelectSingleNode ("des") !=null) {
				des = node.SelectSingleNode("des").InnerText;
			}
		}
		
		/// <summary>
		/// The format string has seven placeholders, {0} to {6}, matched one-for-one with the
		/// arguments that follow.
		/// </summary>
		public override String ToString()
		{
			return string.Format("WxconfigScript:[,id={0},userName={1},playerID={2},playerName={3},miniprogramType={4},registerTime={5},des={6}]",id,userName,playerID,playerName,miniprogramType,registerTime,des);
		}
	}

/// <summary>
/// Holds a minimal record with an id, a name and an item id.
/// </summary>
[Serializable]
	public class XmlLandingPrizeScript : ScriptableBase
	{
		public int id;
		public String name;
		/// <summary>
		/// Read from an element named exactly "ItemId". Because matching is case-sensitive,
		/// "itemid" would be ignored and the field would stay 0.
		/// </summary>
		public int ItemId;

		public XmlLandingPrizeScript()
		{
			
		}

		/// <summary>
		/// A missing "ItemId" element leaves the value at 0 on a new instance, which callers cannot
		/// tell apart from an explicit 0.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("name") !=null) {
				name = node.SelectSingleNode("name").InnerText;
			}
			if (node.SelectSingleNode ("ItemId") !=null) {
				ItemId = int.Parse(node.SelectSingleNode("ItemId").InnerText);
			}
		}
		
		public override String ToString()
		{
			return string.Format("XmlLandingPrizeScript:[,id={0},name={1},ItemId={2}]",id,name,ItemId);
		}
	}

/// <summary>
/// Holds one map record stored mostly as text. Only id, open and revive are converted to ints.
/// </summary>
[Serializable]
	public class XmlMapScript : ScriptableBase
	{
		public int id;
		public String name;
		public String ScenceName;
		public String minimapName;
		public String loadmap;
		public String modeTypes;
		public String msg;
		public String mapsound;
		/// <summary>
		/// maxpeople is held here as a string, whereas XmlPveMapScript parses its own maxpeople
		/// with int.Parse. Text that is not numeric therefore loads here without error, and any
		/// numeric use needs its own conversion.
		/// </summary>
		public String maxpeople;
		public int open;
		public String maxmapname;
		public int revive;

		public XmlMapScript()
		{
			
		}

		/// <summary>
		/// Twelve fields are read. Only three can raise parse exceptions, so most malformed values
		/// pass through as strings.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("name") !=null) {
				name = node.SelectSingleNode("name").InnerText;
			}
			if (node.SelectSingleNode ("ScenceName") !=null) {
				ScenceName = node.SelectSingleNode("ScenceName").InnerText;
			}
			if (node.SelectSingleNode ("minimapName") !=null) {
				minimapName = node.SelectSingleNode("minimapName").InnerText;
			}
			if (node.SelectSingleNode ("loadmap") !=null) {
				loadmap = node.SelectSingleNode("loadmap").InnerText;
			}
			// modeTypes is kept as one raw string rather than being split into an array, unlike
			// XmlPveMapScript.modetype.
			if (node.SelectSingleNode ("modeTypes") !=null) {
				modeTypes = node.SelectSingleNode("modeTypes").InnerText;
			}
			if (node.SelectSingleNode ("msg") !=null) {
				msg = node.SelectSingleNode("msg").InnerText;
			}
			if (node.SelectSingleNode ("mapsound") !=null) {
				mapsound = node.SelectSingleNode("mapsound").InnerText;
			}
			if (node.SelectSingleNode ("maxpeople") !=null) {
				maxpeople = node.SelectSingleNode("maxpeople").InnerText;
			}
			if (node.SelectSingleNode ("open") !=null) {
				open = int.Parse(node.SelectSingleNode("open").InnerText);
			}
			if (node.SelectSingleNode ("maxmapname") !=null) {
				maxmapname = node.SelectSingleNode("maxmapname").InnerText;
			}
			if (node.SelectSingleNode ("revive") !=null) {
				revive = int.Parse(node.SelectSingleNode("revive").InnerText);
			}
		}
		
		/// <summary>
		/// Null strings print as empty, so a field whose element is missing appears as "name=," in
		/// the output.
		/// </summary>
		public override String ToString()
		{
			return string.Format("XmlMapScript:[,id={0},name={1},ScenceName={2},minimapName={3},loadmap={4},modeTypes={5},msg={6},mapsound={7},maxpeople={8},open={9},maxmapname={10},revive={11}]",id,name,ScenceName,minimapName,loadmap,modeTypes,msg,mapsound,maxpeople,open,maxmapname,revive);
		}
	}

/// <summary>
/// Holds one record with an id, two display strings, two int codes (weapons and modetype) and a
/// message.
/// </summary>
[Serializable]
	public class XmlModesScript : ScriptableBase
	{
		public int id;
		public String modeStr;
		public String modeSpriteName;
		public int weapons;
		public int modetype;
		public String modeMsg;

		public XmlModesScript()
		{
			
		}

		/// <summary>
		/// weapons and modetype must hold valid int text when present. The three string fields take
		/// any content.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("modeStr") !=null) {
				modeStr = node.SelectSingleNode("modeStr").InnerText;
			}
			if (node.SelectSingleNode ("modeSpriteName") !=null) {
				modeSpriteName = node.SelectSingleNode("modeSpriteName").InnerText;
			}
			if (node.SelectSingleNode ("weapons") !=null) {
				weapons = int.Parse(node.SelectSingleNode("weapons").InnerText);
			}
			if (node.SelectSingleNode ("modetype") !=null) {
				modetype = int.Parse(node.SelectSingleNode("modetype").InnerText);
			}
			if (node.SelectSingleNode ("modeMsg") !=null) {
				modeMsg = node.SelectSingleNode("modeMsg").InnerText;
			}
		}
		
		public override String ToString()
		{
			return string.Format("XmlModesScript:[,id={0},modeStr={1},modeSpriteName={2},weapons={3},modetype={4},modeMsg={5}]",id,modeStr,modeSpriteName,weapons,modetype,modeMsg);
		}
	}

/// <summary>
/// Holds one PvE map record with reward-like ints (gold, exp, item, amount) and a list of mode
/// types.
/// </summary>
[Serializable]
	public class XmlPveMapScript : ScriptableBase
	{
		public int id;
		public String name;
		public String sectionname;
		public String minimapame;
		/// <summary>
		/// An int array built by ParseToIntArr, compared with the single raw string used by
		/// XmlMapScript.modeTypes.
		/// </summary>
		public int[] modetype;
		public String msg;
		public int maxpeople;
		public int open;
		public int time;
		public int clearance;
		public int date1;
		public int date2;
		public int gold;
		public int exp;
		public int item;
		public int amount;

		public XmlPveMapScript()
		{
			
		}

		/// <summary>
		/// Sixteen fields are read in order, and fourteen of them go through int.Parse or
		/// ParseToIntArr. A bad value early in the node, such as in maxpeople, leaves open through
		/// amount at their previous values.
		/// </summary>
		public override void Parse(System.Xml.XmlNode node)
		{
			if (node.SelectSingleNode ("id") !=null) {
				id = int.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode ("name") !=null) {
				name = node.SelectSingleNode("name").InnerText;
			}
			if (node.SelectSingleNode ("sectionname") !=null) {
				sectionname = node.SelectSingleNode("sectionname").InnerText;
			}
			if (node.SelectSingleNode ("minimapame") !=null) {
				minimapame = node.SelectSingleNode("minimapame").InnerText;
			}
			// The array is replaced, not appended to, each time Parse finds a "modetype" element.
			if (node.SelectSingleNode ("modetype") !=null) {
				modetype = ParseToIntArr(node.SelectSingleNode("modetype").InnerText);
			}
			if (node.SelectSingleNode ("msg") !=null) {
				msg = node.SelectSingleNode("msg").InnerText;
			}
			// Unlike XmlMapScript, maxpeople is an int here, so "<maxpeople>10</maxpeople>" gives
			// 10 and "<maxpeople>ten</maxpeople>" throws FormatException.
			if (node.SelectSingleNode ("maxpeople") !=null) {
				maxpeople = int.Parse(node.SelectSingleNode("maxpeople").InnerText);
			}
			if (node.SelectSingleNode ("open") !=null) {
				open = int.Parse(node.SelectSingleNode("open").InnerText);
			}
			if (node.SelectSingleNode ("time") !=null) {
				time = int.Parse(node.SelectSingleNode("time").InnerText);
			}
			if (node.SelectSingleNode ("clearance") !=null) {
				clearance = int.Parse(node.SelectSingleNode("clearance").InnerText);
			}
			if (node.SelectSingleNode ("date1") !=null) {
				date1 = int.Parse(node.SelectSingleNode("date1").InnerText);
			}
			if (node.SelectSingleNode ("date2") !=null) {
				date2 = int.Parse(node.SelectSingleNode("date2").InnerText);
			}
			if (node.SelectSingleNode ("gold") !=null) {
				gold = int.Parse(node.SelectSingleNode("gold").InnerText);
			}
			if (node.SelectSingleNode ("exp") !=null) {
				exp = int.Parse(node.SelectSingleNode("exp").InnerText);
			}
			if (node.SelectSingleNode ("item") !=null) {
				item = int.Parse(node.SelectSingleNode("item").InnerText);
			}
			if (node.SelectSingleNode ("amount") !=null) {
				amount = int.Parse(node.SelectSingleNode("amount").InnerText);
			}
		}
		
		/// <summary>
		/// modetype prints as "System.Int32[]". The other fifteen values print directly, with null
		/// strings shown as empty.
		/// </summary>
		public override String ToString()
		{
			return string.Format("XmlPveMapScript:[,id={0},name={1},sectionname={2},minimapame={3},modetype={4},msg={5},maxpeople={6},open={7},time={8},clearance={9},date1={10},date2={11},gold={12},exp={13},item={14},amount={15}]",id,name,sectionname,minimapame,modetype,msg,maxpeople,open,time,clearance,date1,date2,gold,exp,item,amount);
		}
	}
