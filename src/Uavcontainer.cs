/*
 * Holds one data record of fifty-two values: an inherited id and name plus fifty Int32 fields
 * exposed through get-only properties. Many fields come as a base value and a matching value with
 * an up suffix, and the skill and item parameter ids come as numbered sets. The record is filled
 * by Parse from the child elements of an XML node, by Parse from a UavcontainerScript object, or
 * by CopyFrom from a 52-slot object array, and CopyTo produces that same positional array. The
 * fields are private, so nothing outside these loaders assigns them.
 */
using System;
using System.Xml;
/// <summary>
/// Uav数据类
/// </summary>
public class Uavcontainer : XmlObject
{
		/// <summary>
		/// Every field declared here is Int32; a field whose element is absent from the XML stays 0
		/// on a new instance, so code reading it cannot tell a missing element from an explicit 0.
		/// </summary>
		private Int32 _uiid;
		private Int32 _performanceid;
		private Int32 _qualitytype;
		private Int32 _shape;
		private Int32 _follow;
		private Int32 _hurtplus;
		private Int32 _hurtplusup;
		private Int32 _hpplus;
		private Int32 _hpplusup;
		private Int32 _hurt;
		private Int32 _hurtup;
		private Int32 _hp;
		private Int32 _hpup;
		/// <summary>
		/// The five skill ids and the five pvp skill ids occupy consecutive slots 15 to 19 and 28
		/// to 32 in the CopyTo and CopyFrom layout.
		/// </summary>
		private Int32 _skillid1;
		private Int32 _skillid2;
		private Int32 _skillid3;
		private Int32 _skillid4;
		private Int32 _skillid5;
		private Int32 _pvpdamage;
		private Int32 _pvphp;
		private Int32 _pvpweight;
		private Int32 _pvpfspeed;
		private Int32 _pvpuavhurt;
		private Int32 _pvpuavhurtup;
		private Int32 _pvpuavhp;
		private Int32 _pvpuavhpup;
		private Int32 _pvpskillid1;
		private Int32 _pvpskillid2;
		private Int32 _pvpskillid3;
		private Int32 _pvpskillid4;
		private Int32 _pvpskillid5;
		private Int32 _range;
		private Int32 _rangeup;
		private Int32 _maxclipnum;
		private Int32 _maxclipnumup;
		private Int32 _frequency;
		private Int32 _frequencyup;
		private Int32 _reload;
		private Int32 _reloadup;
		private Int32 _moverange;
		private Int32 _moverangeup;
		private Int32 _movespeed;
		private Int32 _movespeedup;
		private Int32 _hatred;
		private Int32 _quality;
		private Int32 _needlevel;
		/// <summary>
		/// The three item parameter ids fill slots 48 to 50, and uavrandomid is the last slot, 51.
		/// </summary>
		private Int32 _itemparameterid1;
		private Int32 _itemparameterid2;
		private Int32 _itemparameterid3;
		private Int32 _uavrandomid;
	public Uavcontainer(){}
	/// <summary>
	/// id and name return the inherited _id and _name, which every loader below writes together
	/// with the fields of this class.
	/// </summary>
	public override int id
	{
			get{return _id;}
	}
	public override string name
	{
			get{return _name;}
	}
	/// <summary>
	/// Each property only returns its field; with no setters, values change only through Parse or
	/// CopyFrom.
	/// </summary>
	public Int32 uiid
	{
			get{return _uiid;}
	}
	public Int32 performanceid
	{
			get{return _performanceid;}
	}
	public Int32 qualitytype
	{
			get{return _qualitytype;}
	}
	public Int32 shape
	{
			get{return _shape;}
	}
	public Int32 follow
	{
			get{return _follow;}
	}
	public Int32 hurtplus
	{
			get{return _hurtplus;}
	}
	public Int32 hurtplusup
	{
			get{return _hurtplusup;}
	}
	public Int32 hpplus
	{
			get{return _hpplus;}
	}
	public Int32 hpplusup
	{
			get{return _hpplusup;}
	}
	public Int32 hurt
	{
			get{return _hurt;}
	}
	public Int32 hurtup
	{
			get{return _hurtup;}
	}
	public Int32 hp
	{
			get{return _hp;}
	}
	public Int32 hpup
	{
			get{return _hpup;}
	}
	public Int32 skillid1
	{
			get{return _skillid1;}
	}
	public Int32 skillid2
	{
			get{return _skillid2;}
	}
	public Int32 skillid3
	{
			get{return _skillid3;}
	}
	public Int32 skillid4
	{
			get{return _skillid4;}
	}
	public Int32 skillid5
	{
			get{return _skillid5;}
	}
	public Int32 pvpdamage
	{
			get{return _pvpdamage;}
	}
	public Int32 pvphp
	{
			get{return _pvphp;}
	}
	public Int32 pvpweight
	{
			get{return _pvpweight;}
	}
	public Int32 pvpfspeed
	{
			get{return _pvpfspeed;}
	}
	public Int32 pvpuavhurt
	{
			get{return _pvpuavhurt;}
	}
	public Int32 pvpuavhurtup
	{
			get{return _pvpuavhurtup;}
	}
	public Int32 pvpuavhp
	{
			get{return _pvpuavhp;}
	}
	public Int32 pvpuavhpup
	{
			get{return _pvpuavhpup;}
	}
	public Int32 pvpskillid1
	{
			get{return _pvpskillid1;}
	}
	public Int32 pvpskillid2
	{
			get{return _pvpskillid2;}
	}
	public Int32 pvpskillid3
	{
			get{return _pvpskillid3;}
	}
	public Int32 pvpskillid4
	{
			get{return _pvpskillid4;}
	}
	public Int32 pvpskillid5
	{
			get{return _pvpskillid5;}
	}
	public Int32 range
	{
			get{return _range;}
	}
	public Int32 rangeup
	{
			get{return _rangeup;}
	}
	public Int32 maxclipnum
	{
			get{return _maxclipnum;}
	}
	public Int32 maxclipnumup
	{
			get{return _maxclipnumup;}
	}
	public Int32 frequency
	{
			get{return _frequency;}
	}
	public Int32 frequencyup
	{
			get{return _frequencyup;}
	}
	public Int32 reload
	{
			get{return _reload;}
	}
	public Int32 reloadup
	{
			get{return _reloadup;}
	}
	public Int32 moverange
	{
			get{return _moverange;}
	}
	public Int32 moverangeup
	{
			get{return _moverangeup;}
	}
	public Int32 movespeed
	{
			get{return _movespeed;}
	}
	public Int32 movespeedup
	{
			get{return _movespeedup;}
	}
	public Int32 hatred
	{
			get{return _hatred;}
	}
	public Int32 quality
	{
			get{return _quality;}
	}
	public Int32 needlevel
	{
			get{return _needlevel;}
	}
	public Int32 itemparameterid1
	{
			get{return _itemparameterid1;}
	}
	public Int32 itemparameterid2
	{
			get{return _itemparameterid2;}
	}
	public Int32 itemparameterid3
	{
			get{return _itemparameterid3;}
	}
	public Int32 uavrandomid
	{
			get{return _uavrandomid;}
	}

		/// <summary>
		/// Reads each child element by name and converts it only if it is present, so a partial
		/// node updates just the fields it names and keeps the rest. For example, a node holding
		/// only &lt;hp&gt;100&lt;/hp&gt; and &lt;hpup&gt;5&lt;/hpup&gt; sets hp to 100 and hpup to
		/// 5 and touches nothing else. Int32.Parse rejects empty, non-numeric or out-of-range text
		/// with an exception, and fields set before the failure keep their new values.
		/// </summary>
		public override void Parse(XmlNode node)
		{
			// SelectSingleNode is called twice per element, once to test for presence and once to
			// read it; with a plain name it matches the first direct child of that name, so a
			// duplicated element contributes only its first copy.
			if (node.SelectSingleNode("id") != null)
			{
			_id = Int32.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode("name") != null)
			{
			// The name text is stored as-is; it is the only string this parser assigns.
			_name = node.SelectSingleNode("name").InnerText;
			}
			if (node.SelectSingleNode("uiid") != null)
			{
				_uiid = Int32.Parse(node.SelectSingleNode("uiid").InnerText);
			}
			if (node.SelectSingleNode("performanceid") != null)
			{
				_performanceid = Int32.Parse(node.SelectSingleNode("performanceid").InnerText);
			}
			if (node.SelectSingleNode("qualitytype") != null)
			{
				// qualitytype and quality are separate elements parsed into separate fields;
				// neither is derived from the other.
				_qualitytype = Int32.Parse(node.SelectSingleNode("qualitytype").InnerText);
			}
			if (node.SelectSingleNode("shape") != null)
			{
				_shape = Int32.Parse(node.SelectSingleNode("shape").InnerText);
			}
			if (node.SelectSingleNode("follow") != null)
			{
				_follow = Int32.Parse(node.SelectSingleNode("follow").InnerText);
			}
			// hurtplus and hurtplusup, like each base and up pair here, are stored as given;
			// nothing in this class combines them.
			if (node.SelectSingleNode("hurtplus") != null)
			{
				_hurtplus = Int32.Parse(node.SelectSingleNode("hurtplus").InnerText);
			}
			if (node.SelectSingleNode("hurtplusup") != null)
			{
				_hurtplusup = Int32.Parse(node.SelectSingleNode("hurtplusup").InnerText);
			}
			if (node.SelectSingleNode("hpplus") != null)
			{
				_hpplus = Int32.Parse(node.SelectSingleNode("hpplus").InnerText);
			}
			if (node.SelectSingleNode("hpplusup") != null)
			{
				_hpplusup = Int32.Parse(node.SelectSingleNode("hpplusup").InnerText);
			}
			if (node.SelectSingleNode("hurt") != null)
			{
				_hurt = Int32.Parse(node.SelectSingleNode("hurt").InnerText);
			}
			if (node.SelectSingleNode("hurtup") != null)
			{
				_hurtup = Int32.Parse(node.SelectSingleNode("hurtup").InnerText);
			}
			if (node.SelectSingleNode("hp") != null)
			{
				_hp = Int32.Parse(node.SelectSingleNode("hp").InnerText);
			}
			if (node.SelectSingleNode("hpup") != null)
			{
				_hpup = Int32.Parse(node.SelectSingleNode("hpup").InnerText);
			}
			// Skill ids 1 to 5 are parsed independently; a missing skillid3 does not shift
			// skillid4 or skillid5 into its place.
			if (node.SelectSingleNode("skillid1") != null)
			{
				_skillid1 = Int32.Parse(node.SelectSingleNode("skillid1").InnerText);
			}
			if (node.SelectSingleNode("skillid2") != null)
			{
				_skillid2 = Int32.Parse(node.SelectSingleNode("skillid2").InnerText);
			}
			if (node.SelectSingleNode("skillid3") != null)
			{
				_skillid3 = Int32.Parse(node.SelectSingleNode("skillid3").InnerText);
			}
			if (node.SelectSingleNode("skillid4") != null)
			{
				_skillid4 = Int32.Parse(node.SelectSingleNode("skillid4").InnerText);
			}
			if (node.SelectSingleNode("skillid5") != null)
			{
				_skillid5 = Int32.Parse(node.SelectSingleNode("skillid5").InnerText);
			}
			// The pvp values and pvp skill ids are read from their own elements and do not fall
			// back to the non-pvp values when absent.
			if (node.SelectSingleNode("pvpdamage") != null)
			{
				_pvpdamage = Int32.Parse(node.SelectSingleNode("pvpdamage").InnerText);
			}
			if (node.SelectSingleNode("pvphp") != null)
			{
				_pvphp = Int32.Parse(node.SelectSingleNode("pvphp").InnerText);
			}
			if (node.SelectSingleNode("pvpweight") != null)
			{
				_pvpweight = Int32.Parse(node.SelectSingleNode("pvpweight").InnerText);
			}
			if (node.SelectSingleNode("pvpfspeed") != null)
			{
				_pvpfspeed = Int32.Parse(node.SelectSingleNode("pvpfspeed").InnerText);
			}
			if (node.SelectSingleNode("pvpuavhurt") != null)
			{
				_pvpuavhurt = Int32.Parse(node.SelectSingleNode("pvpuavhurt").InnerText);
			}
			if (node.SelectSingleNode("pvpuavhurtup") != null)
			{
				_pvpuavhurtup = Int32.Parse(node.SelectSingleNode("pvpuavhurtup").InnerText);
			}
			if (node.SelectSingleNode("pvpuavhp") != null)
			{
				_pvpuavhp = Int32.Parse(node.SelectSingleNode("pvpuavhp").InnerText);
			}
			if (node.SelectSingleNode("pvpuavhpup") != null)
			{
				_pvpuavhpup = Int32.Parse(node.SelectSingleNode("pvpuavhpup").InnerText);
			}
			if (node.SelectSingleNode("pvpskillid1") != null)
			{
				_pvpskillid1 = Int32.Parse(node.SelectSingleNode("pvpskillid1").InnerText);
			}
			if (node.SelectSingleNode("pvpskillid2") != null)
			{
				_pvpskillid2 = Int32.Parse(node.SelectSingleNode("pvpskillid2").InnerText);
			}
			if (node.SelectSingleNode("pvpskillid3") != null)
			{
				_pvpskillid3 = Int32.Parse(node.SelectSingleNode("pvpskillid3").InnerText);
			}
			if (node.SelectSingleNode("pvpskillid4") != null)
			{
				_pvpskillid4 = Int32.Parse(node.SelectSingleNode("pvpskillid4").InnerText);
			}
			if (node.SelectSingleNode("pvpskillid5") != null)
			{
				_pvpskillid5 = Int32.Parse(node.SelectSingleNode("pvpskillid5").InnerText);
			}
			// range through movespeedup follow the same pairing: each base element and its up
			// element are read separately, so one can be present without the other.
			if (node.SelectSingleNode("range") != null)
			{
				_range = Int32.Parse(node.SelectSingleNode("range").InnerText);
			}
			if (node.SelectSingleNode("rangeup") != null)
			{
				_rangeup = Int32.Parse(node.SelectSingleNode("rangeup").InnerText);
			}
			if (node.SelectSingleNode("maxclipnum") != null)
			{
				_maxclipnum = Int32.Parse(node.SelectSingleNode("maxclipnum").InnerText);
			}
			if (node.SelectSingleNode("maxclipnumup") != null)
			{
				_maxclipnumup = Int32.Parse(node.SelectSingleNode("maxclipnumup").InnerText);
			}
			if (node.SelectSingleNode("frequency") != null)
			{
				_frequency = Int32.Parse(node.SelectSingleNode("frequency").InnerText);
			}
			if (node.SelectSingleNode("frequencyup") != null)
			{
				_frequencyup = Int32.Parse(node.SelectSingleNode("frequencyup").InnerText);
			}
			if (node.SelectSingleNode("reload") != null)
			{
				_reload = Int32.Parse(node.SelectSingleNode("reload").InnerText);
			}
			if (node.SelectSingleNode("reloadup") != null)
			{
				_reloadup = Int32.Parse(node.SelectSingleNode("reloadup").InnerText);
			}
			if (node.SelectSingleNode("moverange") != null)
			{
				_moverange = Int32.Parse(node.SelectSingleNode("moverange").InnerText);
			}
			if (node.SelectSingleNode("moverangeup") != null)
			{
				_moverangeup = Int32.Parse(node.SelectSingleNode("moverangeup").InnerText);
			}
			if (node.SelectSingleNode("movespeed") != null)
			{
				_movespeed = Int32.Parse(node.SelectSingleNode("movespeed").InnerText);
			}
			if (node.SelectSingleNode("movespeedup") != null)
			{
				_movespeedup = Int32.Parse(node.SelectSingleNode("movespeedup").InnerText);
			}
			if (node.SelectSingleNode("hatred") != null)
			{
				_hatred = Int32.Parse(node.SelectSingleNode("hatred").InnerText);
			}
			if (node.SelectSingleNode("quality") != null)
			{
				_quality = Int32.Parse(node.SelectSingleNode("quality").InnerText);
			}
			// needlevel is stored as read; this class applies no range check to it or to any other
			// value, so negative numbers pass through.
			if (node.SelectSingleNode("needlevel") != null)
			{
				_needlevel = Int32.Parse(node.SelectSingleNode("needlevel").InnerText);
			}
			if (node.SelectSingleNode("itemparameterid1") != null)
			{
				_itemparameterid1 = Int32.Parse(node.SelectSingleNode("itemparameterid1").InnerText);
			}
			if (node.SelectSingleNode("itemparameterid2") != null)
			{
				_itemparameterid2 = Int32.Parse(node.SelectSingleNode("itemparameterid2").InnerText);
			}
			if (node.SelectSingleNode("itemparameterid3") != null)
			{
				_itemparameterid3 = Int32.Parse(node.SelectSingleNode("itemparameterid3").InnerText);
			}
			if (node.SelectSingleNode("uavrandomid") != null)
			{
				_uavrandomid = Int32.Parse(node.SelectSingleNode("uavrandomid").InnerText);
			}
			// Runs after all fields are assigned, so it sees the values read from this node.
			base.Parse(node);
		}

		/// <summary>
		/// Copies every field unconditionally, so unlike the XML path no previous value survives.
		/// The cast throws InvalidCastException if the object is some other ScriptableBase, and a
		/// null argument fails with NullReferenceException at the first field read.
		/// </summary>
		public override void Parse(ScriptableBase node)
		{
		    UavcontainerScript st = (UavcontainerScript)node;
		    _id = st.id;
		    _name = st.name;
		    _uiid = st.uiid;
		    _performanceid = st.performanceid;
		    _qualitytype = st.qualitytype;
		    _shape = st.shape;
		    _follow = st.follow;
		    _hurtplus = st.hurtplus;
		    _hurtplusup = st.hurtplusup;
		    _hpplus = st.hpplus;
		    _hpplusup = st.hpplusup;
		    _hurt = st.hurt;
		    _hurtup = st.hurtup;
		    _hp = st.hp;
		    _hpup = st.hpup;
		    _skillid1 = st.skillid1;
		    _skillid2 = st.skillid2;
		    _skillid3 = st.skillid3;
		    _skillid4 = st.skillid4;
		    _skillid5 = st.skillid5;
		    _pvpdamage = st.pvpdamage;
		    _pvphp = st.pvphp;
		    _pvpweight = st.pvpweight;
		    _pvpfspeed = st.pvpfspeed;
		    _pvpuavhurt = st.pvpuavhurt;
		    _pvpuavhurtup = st.pvpuavhurtup;
		    _pvpuavhp = st.pvpuavhp;
		    _pvpuavhpup = st.pvpuavhpup;
		    _pvpskillid1 = st.pvpskillid1;
		    _pvpskillid2 = st.pvpskillid2;
		    _pvpskillid3 = st.pvpskillid3;
		    _pvpskillid4 = st.pvpskillid4;
		    _pvpskillid5 = st.pvpskillid5;
		    _range = st.range;
		    _rangeup = st.rangeup;
		    _maxclipnum = st.maxclipnum;
		    _maxclipnumup = st.maxclipnumup;
		    _frequency = st.frequency;
		    _frequencyup = st.frequencyup;
		    _reload = st.reload;
		    _reloadup = st.reloadup;
		    _moverange = st.moverange;
		    _moverangeup = st.moverangeup;
		    _movespeed = st.movespeed;
		    _movespeedup = st.movespeedup;
		    _hatred = st.hatred;
		    _quality = st.quality;
		    _needlevel = st.needlevel;
		    _itemparameterid1 = st.itemparameterid1;
		    _itemparameterid2 = st.itemparameterid2;
		    _itemparameterid3 = st.itemparameterid3;
		    _uavrandomid = st.uavrandomid;
		    // base.Parse receives the same script object after all fifty-two values are set.
		    base.Parse(node);
		}

		public override string ToString()
		{
			// Placeholders 0 to 51 follow the same order as the CopyTo slots, so the value printed
			// at position n matches temp[n].
			return string.Format("Uavcontainer:[,id={0},name={1},uiid={2},performanceid={3},qualitytype={4},shape={5},follow={6},hurtplus={7},hurtplusup={8},hpplus={9},hpplusup={10},hurt={11},hurtup={12},hp={13},hpup={14},skillid1={15},skillid2={16},skillid3={17},skillid4={18},skillid5={19},pvpdamage={20},pvphp={21},pvpweight={22},pvpfspeed={23},pvpuavhurt={24},pvpuavhurtup={25},pvpuavhp={26},pvpuavhpup={27},pvpskillid1={28},pvpskillid2={29},pvpskillid3={30},pvpskillid4={31},pvpskillid5={32},range={33},rangeup={34},maxclipnum={35},maxclipnumup={36},frequency={37},frequencyup={38},reload={39},reloadup={40},moverange={41},moverangeup={42},movespeed={43},movespeedup={44},hatred={45},quality={46},needlevel={47},itemparameterid1={48},itemparameterid2={49},itemparameterid3={50},uavrandomid={51}]",id,name,uiid,performanceid,qualitytype,shape,follow,hurtplus,hurtplusup,hpplus,hpplusup,hurt,hurtup,hp,hpup,skillid1,skillid2,skillid3,skillid4,skillid5,pvpdamage,pvphp,pvpweight,pvpfspeed,pvpuavhurt,pvpuavhurtup,pvpuavhp,pvpuavhpup,pvpskillid1,pvpskillid2,pvpskillid3,pvpskillid4,pvpskillid5,range,rangeup,maxclipnum,maxclipnumup,frequency,frequencyup,reload,reloadup,moverange,moverangeup,movespeed,movespeedup,hatred,quality,needlevel,itemparameterid1,itemparameterid2,itemparameterid3,uavrandomid);		    
		}

		public override void Clear()
		{
		}

		public override object Copy()
		{
		    // MemberwiseClone copies the fields of this class, all Int32, so the clone shares no
		    // mutable state declared here with the original and later loads into one do not affect
		    // the other.
		    return this.MemberwiseClone();
		}

		public void CopyFrom(object[] obj)
		{
			// A null argument leaves the record as it was. Otherwise the array needs at least 52
			// slots, with slot 1 a string or null and every other slot a boxed Int32; a boxed
			// long, a null or a shorter array throws after the fields before that slot have
			// already been overwritten.
			if(obj == null) return;
			// Positions mirror CopyTo exactly, so reordering or inserting a field means changing
			// both methods together to keep round trips working; for example obj[13] is hp and
			// obj[14] is hpup.
			_id = (Int32)obj[0];
			_name = (String)obj[1];
			_uiid = (Int32)obj[2];
			_performanceid = (Int32)obj[3];
			_qualitytype = (Int32)obj[4];
			_shape = (Int32)obj[5];
			_follow = (Int32)obj[6];
			_hurtplus = (Int32)obj[7];
			_hurtplusup = (Int32)obj[8];
			_hpplus = (Int32)obj[9];
			_hpplusup = (Int32)obj[10];
			_hurt = (Int32)obj[11];
			_hurtup = (Int32)obj[12];
			_hp = (Int32)obj[13];
			_hpup = (Int32)obj[14];
			// obj[15] to obj[19] are skillid1 to skillid5 in order.
			_skillid1 = (Int32)obj[15];
			_skillid2 = (Int32)obj[16];
			_skillid3 = (Int32)obj[17];
			_skillid4 = (Int32)obj[18];
			_skillid5 = (Int32)obj[19];
			_pvpdamage = (Int32)obj[20];
			_pvphp = (Int32)obj[21];
			_pvpweight = (Int32)obj[22];
			_pvpfspeed = (Int32)obj[23];
			_pvpuavhurt = (Int32)obj[24];
			_pvpuavhurtup = (Int32)obj[25];
			_pvpuavhp = (Int32)obj[26];
			_pvpuavhpup = (Int32)obj[27];
			// obj[28] to obj[32] hold pvpskillid1 to pvpskillid5.
			_pvpskillid1 = (Int32)obj[28];
			_pvpskillid2 = (Int32)obj[29];
			_pvpskillid3 = (Int32)obj[30];
			_pvpskillid4 = (Int32)obj[31];
			_pvpskillid5 = (Int32)obj[32];
			_range = (Int32)obj[33];
			_rangeup = (Int32)obj[34];
			_maxclipnum = (Int32)obj[35];
			_maxclipnumup = (Int32)obj[36];
			_frequency = (Int32)obj[37];
			_frequencyup = (Int32)obj[38];
			_reload = (Int32)obj[39];
			_reloadup = (Int32)obj[40];
			_moverange = (Int32)obj[41];
			_moverangeup = (Int32)obj[42];
			_movespeed = (Int32)obj[43];
			_movespeedup = (Int32)obj[44];
			_hatred = (Int32)obj[45];
			_quality = (Int32)obj[46];
			_needlevel = (Int32)obj[47];
			// obj[48] to obj[50] are the three item parameter ids, and obj[51], the last slot
			// read, is uavrandomid.
			_itemparameterid1 = (Int32)obj[48];
			_itemparameterid2 = (Int32)obj[49];
			_itemparameterid3 = (Int32)obj[50];
			_uavrandomid = (Int32)obj[51];
		}

		public object[] CopyTo()
		{
			// The array is sized to exactly 52 slots, one per value, which is the minimum length
			// CopyFrom reads. Each Int32 is boxed into its slot and name is placed as its string
			// reference.
			object[] temp = new object[52];
			temp[0] = _id;
			temp[1] = _name;
			temp[2] = _uiid;
			temp[3] = _performanceid;
			temp[4] = _qualitytype;
			temp[5] = _shape;
			temp[6] = _follow;
			temp[7] = _hurtplus;
			temp[8] = _hurtplusup;
			temp[9] = _hpplus;
			temp[10] = _hpplusup;
			temp[11] = _hurt;
			temp[12] = _hurtup;
			temp[13] = _hp;
			temp[14] = _hpup;
			temp[15] = _skillid1;
			temp[16] = _skillid2;
			temp[17] = _skillid3;
			temp[18] = _skillid4;
			temp[19] = _skillid5;
			temp[20] = _pvpdamage;
			temp[21] = _pvphp;
			temp[22] = _pvpweight;
			temp[23] = _pvpfspeed;
			temp[24] = _pvpuavhurt;
			temp[25] = _pvpuavhurtup;
			temp[26] = _pvpuavhp;
			temp[27] = _pvpuavhpup;
			temp[28] = _pvpskillid1;
			temp[29] = _pvpskillid2;
			temp[30] = _pvpskillid3;
			temp[31] = _pvpskillid4;
			temp[32] = _pvpskillid5;
			temp[33] = _range;
			temp[34] = _rangeup;
			temp[35] = _maxclipnum;
			temp[36] = _maxclipnumup;
			temp[37] = _frequency;
			temp[38] = _frequencyup;
			temp[39] = _reload;
			temp[40] = _reloadup;
			temp[41] = _moverange;
			temp[42] = _moverangeup;
			temp[43] = _movespeed;
			temp[44] = _movespeedup;
			temp[45] = _hatred;
			temp[46] = _quality;
			temp[47] = _needlevel;
			temp[48] = _itemparameterid1;
			temp[49] = _itemparameterid2;
			temp[50] = _itemparameterid3;
			// uavrandomid takes the final index, 51, which is why the array length is 52.
			temp[51] = _uavrandomid;
			return temp;

		}
}
