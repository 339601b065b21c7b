/*
 * Holds record classes filled either from XML nodes or from ScriptableBase script objects, plus
 * XmlObject helpers that turn ';'-terminated number strings into counts and jagged arrays. Each
 * record class copies values field by field in its Parse overloads, and most of those overloads
 * end by passing the node on to the base Parse. Mission also gathers its reward columns into a
 * TaskRewardStruct value kept beside the plain fields. ModelSort and Modelist can flatten their
 * fields into an object array and read them back in the same order. Dispose calls Clear and then
 * hands the object to the shared XmlObject pool.
 */
using System;
using System.Xml;

public partial class XmlObject {

    /// <summary>
    /// Empty in the base class; a derived type that overrides it decides what is copied into obj.
    /// </summary>
    public virtual void CopyTo(XmlObject obj)
    {
    }

	/// <summary>
	/// Reads the string as ';'-terminated integers and folds them as ret = ret * count + 1,
	/// starting from 0. For "3;4;" the first step gives 0*3+1 = 1 and the second gives 1*4+1 = 5,
	/// so 5 is returned. Text after the last ';' is ignored, a string with no ';' yields 0, and a
	/// non-numeric segment makes int.Parse throw.
	/// </summary>
	protected int GetDecNumberFromDecStr(string decStr) {
		if (decStr == null || decStr.Length <= 0) {
			return 0;
		}
		int ret = 0;
		int i;
		while ((i = decStr.IndexOf(';')) != -1) {
			int count = int.Parse (decStr.Substring (0, i));
			// Any zero or negative count aborts the whole fold and yields 0, even if earlier
			// counts were valid.
			if (count <= 0)
				return 0;
			ret *= count;
			ret += 1;
			// Dropping the consumed segment and its ';' lets the next IndexOf find the following
			// terminator.
			decStr = decStr.Substring (i + 1);
		}
		return ret;
	}

	/// <summary>
	/// Multiplies every ';'-terminated count, starting from 1, so "3;4;" gives 12. Zero and
	/// negative counts are not rejected here: a 0 count makes the result 0 and a negative one flips
	/// the sign. A non-empty string with no ';' returns 1, while null or empty returns 0.
	/// </summary>
	protected int GetArraySizeFromDecStr(string decStr) {
		if (decStr == null || decStr.Length <= 0) {
			return 0;
		}
		int ret = 1;
		int i;
		while ((i = decStr.IndexOf(';')) != -1) {
			int count = int.Parse (decStr.Substring (0, i));
			decStr = decStr.Substring (i + 1);
			ret *= count;
		}
		return ret;
	}

    /// <summary>
    /// Expects these parts, each ending in ';': the outer count, then for each outer slot its
    /// middle count followed by that many inner lengths, then every value in j, l, k order. For
    /// "2;1;2;1;1;5;6;7;" the shape gives output[0] = { int[2] } and output[1] = { int[1] }, and
    /// the values fill output[0][0] = {5,6} and output[1][0] = {7}. The output array itself is not
    /// replaced; only its first count1 slots are set.
    /// </summary>
    protected void DecStrTo3DimArray(string decStr, int[][][] output) {
		if (decStr == null || decStr.Length <= 0) {
			return;
		}

		int i, j, l;
		int count1 = 0, count2, count3;

		// A null output, or one shorter than the outer count, makes the method return before
		// writing anything, because the slots j < count1 are later written without further bounds
		// checks.
		if ((i = decStr.IndexOf(';')) != -1) {
			count1 = int.Parse (decStr.Substring (0, i));
			decStr = decStr.Substring (i + 1);
			// The caller's array is filled in place. The method returns as soon as a
			// ';' runs out, and the arrays built so far are kept.
			if (output == null || output.Length < count1)
				return;
		}
		else {
			return;
		}
		// The whole shape is read before any value, so a string that ends inside the value section
		// leaves the remaining inner arrays allocated but all zero.
		for (j = 0; j < count1; j++) {
			if ((i = decStr.IndexOf(';')) != -1) {
				count2 = int.Parse (decStr.Substring (0, i));
				decStr = decStr.Substring (i + 1);
				// Each slot gets a fresh array, so whatever the caller had stored there is
				// discarded.
				output [j] = new int[count2][];
				for (l = 0; l < count2; l++) {
					if ((i = decStr.IndexOf(';')) != -1) {
						count3 = int.Parse (decStr.Substring (0, i));
						decStr = decStr.Substring (i + 1);
						output [j] [l] = new int[count3];
					}
					else {
						return;
					}
				}
			}
			else {
				return;
			}
		}
		// This pass can index output[j] for every j < count1 without null checks only because the
		// first pass returned early unless it allocated all of them.
		for (j = 0; j < count1; j++) {
			for (l = 0; l < output [j].Length; l++) {
				for (int k = 0; k < output [j] [l].Length; k++) {
					if ((i = decStr.IndexOf(';')) != -1) {
						output [j] [l] [k] = int.Parse (decStr.Substring (0, i));
						decStr = decStr.Substring (i + 1);
					}
					else {
						return;
					}
				}
			}
		}
	}

    /// <summary>
    /// Same layout one level shallower: the outer count, then count1 row lengths, then all values
    /// row by row. For example, "2;2;1;4;5;6;" makes output[0] = {4,5} and output[1] = {6}.
    /// </summary>
    protected void DecStrTo2DimArray(string decStr, int[][] output) {
		if (decStr == null || decStr.Length <= 0) {
			return;
		}

		int i, j, l;
		int count1 = 0, count2 = 0;

		if ((i = decStr.IndexOf(';')) != -1) {
			count1 = int.Parse (decStr.Substring (0, i));
			decStr = decStr.Substring (i + 1);
			// The caller's array is filled in place. If the string ends early, the rows
			// filled so far keep their values and the rest stay 0.
			if (output == null || output.Length < count1)
				return;
		}
		else {
			return;
		}
		for (j = 0; j < count1; j++) {
			if ((i = decStr.IndexOf(';')) != -1) {
				count2 = int.Parse (decStr.Substring (0, i));
				decStr = decStr.Substring (i + 1);
				// Rows are replaced with new zero-filled arrays before any value is read, so a row
				// past the point where the string ends stays all zero.
				output [j] = new int[count2];
			}
			else {
				return;
			}
		}
		// output[j] is never null here, because the loop above returned unless every row up to
		// count1 was allocated.
		for (j = 0; j < count1; j++) {
			for (l = 0; l < output [j].Length; l++) {
				if ((i = decStr.IndexOf(';')) != -1) {
					output [j] [l] = int.Parse (decStr.Substring (0, i));
					decStr = decStr.Substring (i + 1);
				}
				else {
					return;
				}
			}
		}
	}

	/// <summary>
	/// Reads a count and then that many values into the caller's array without reallocating it:
	/// "3;7;8;9;" stores 7, 8 and 9 in output[0..2]. Elements at index count1 and above keep their
	/// old values, and a null or shorter array causes a return before any write.
	/// </summary>
	protected void DecStrTo1DimArray(string decStr, int[] output) {
		if (decStr == null || decStr.Length <= 0) {
			return;
		}

		int i, j;
		int count1 = 0;

		if ((i = decStr.IndexOf(';')) != -1) {
			count1 = int.Parse (decStr.Substring (0, i));
			decStr = decStr.Substring (i + 1);
			if (output == null || output.Length < count1)
				return;
		}
		else {
			return;
		}

		for (j = 0; j < count1; j++) {
			// Each value needs its own trailing ';'. A last value without one is not stored, and
			// the loop stops there.
			if ((i = decStr.IndexOf(';')) != -1) {
				output [j] = int.Parse (decStr.Substring (0, i));
				decStr = decStr.Substring (i + 1);
			}
			else {
				return;
			}
		}
	}

    /// <summary>
    /// Same layout as DecStrTo1DimArray, but it stores the raw substrings without trimming or
    /// parsing them, so "2;;x;" gives output[0] = "" and output[1] = "x". An item cannot contain
    /// ';' itself, since that character always ends it.
    /// </summary>
    protected void DecStrToStrDimArray(string decStr, string[] output) {
		if (decStr == null || decStr.Length <= 0) {
			return;
		}

		int i, j;
		int count1 = 0;

		if ((i = decStr.IndexOf(';')) != -1) {
			// Only the count goes through int.Parse, so non-numeric text there throws, while item
			// text never does.
			count1 = int.Parse (decStr.Substring (0, i));
			decStr = decStr.Substring (i + 1);
			if (output == null || output.Length < count1)
				return;
		}
		else {
			return;
		}

		for (j = 0; j < count1; j++) {
			if ((i = decStr.IndexOf(';')) != -1) {
                output[j] = decStr.Substring(0, i);
				decStr = decStr.Substring (i + 1);
			}
			else {
				return;
			}
		}
	}

    /// <summary>
    /// Calls the overridable Clear before handing the object to GlobalObjectPool&lt;XmlObject&gt;,
    /// so a subclass's reset runs on the instance the pool gets back. The Clear overrides of
    /// Mission, ModelSort and Modelist are empty, so those objects enter the pool with their field
    /// values unchanged.
    /// </summary>
    public virtual void Dispose()
    {
        Clear();
        GlobalObjectPool<XmlObject>.Instance.Recover(this);
    }
}

/// <summary>
/// Mission record: plain fields for every column plus a TaskRewardStruct that repeats the
/// reward-related columns.
/// </summary>
public class Mission : XmlObject {
	/// <summary>
	/// Held as a struct field so the Parse methods can set its members in place. The
	/// TaskRewardStruct property returns a copy, so setting members on that copy does not change
	/// this field.
	/// </summary>
	private TaskRewardStruct _taskRewardStruct;
	private int _type;
	private int _group;
	private int _sgroup;
	private int _stype;
	private int _client;
	private int _behavior;
	private int _data1;
	private int _data2;
	private int _data3;
	private int _data4;
	private int _data5;
	private int _data6;
	private int _data7;
	private int _premission;
	private int _trigger;
	private int _triggerdata;
	private int _repeat;
	private int _cycle;
	private int _exp;
	private int _gold;
	private int _diamond;
	private int _item1;
	private int _num1;
	private int _item2;
	private int _num2;
	private int _item3;
	private int _num3;
	private int _item4;
	private int _num4;
	private int _item5;
	private int _num5;
	private int _item6;
	private int _num6;
	private int _item7;
	private int _num7;
	private int _item8;
	private int _num8;
	private int _item9;
	private int _num9;
	private int _point;
	private int _achpoint;
	private int _corppoint;
	private string _ptitle;
	private int _mail;
	private int _show;
	private int _conceal;
	private string _picturename;
	private string _title;
	private string _des;
	private string _url;
	private string _coordinates;
	private string _starttime;
	private string _endtime;
	private string _chaptername;
	private string _chapterdes;
	private string _chaptertalk;

	public TaskRewardStruct TaskRewardStruct { get { return _taskRewardStruct; } }
	public override int id { get { return _id; } }
	public int type { get { return _type; } }
	public int group { get { return _group; } }
	public int sgroup { get { return _sgroup; } }
	public int stype { get { return _stype; } }
	public int client { get { return _client; } }
	public int behavior { get { return _behavior; } }
	public int data1 { get { return _data1; } }
	public int data2 { get { return _data2; } }
	public int data3 { get { return _data3; } }
	public int data4 { get { return _data4; } }
	public int data5 { get { return _data5; } }
	public int data6 { get { return _data6; } }
	public int data7 { get { return _data7; } }
	public int premission { get { return _premission; } }
	public int trigger { get { return _trigger; } }
	public int triggerdata { get { return _triggerdata; } }
	public int repeat { get { return _repeat; } }
	public int cycle { get { return _cycle; } }
	public int exp { get { return _exp; } }
	public int gold { get { return _gold; } }
	public int diamond { get { return _diamond; } }
	public int item1 { get { return _item1; } }
	public int num1 { get { return _num1; } }
	public int item2 { get { return _item2; } }
	public int num2 { get { return _num2; } }
	public int item3 { get { return _item3; } }
	public int num3 { get { return _num3; } }
	public int item4 { get { return _item4; } }
	public int num4 { get { return _num4; } }
	public int item5 { get { return _item5; } }
	public int num5 { get { return _num5; } }
	public int item6 { get { return _item6; } }
	public int num6 { get { return _num6; } }
	public int item7 { get { return _item7; } }
	public int num7 { get { return _num7; } }
	public int item8 { get { return _item8; } }
	public int num8 { get { return _num8; } }
	public int item9 { get { return _item9; } }
	public int num9 { get { return _num9; } }
	public int point { get { return _point; } }
	public int achpoint { get { return _achpoint; } }
	public int corppoint { get { return _corppoint; } }
	public string ptitle { get { return _ptitle; } }
	public int mail { get { return _mail; } }
	public int show { get { return _show; } }
	public int conceal { get { return _conceal; } }
	public string picturename { get { return _picturename; } }
	public string title { get { return _title; } }
	public string des { get { return _des; } }
	public string url { get { return _url; } }
	public string coordinates { get { return _coordinates; } }
	public string starttime { get { return _starttime; } }
	public string endtime { get { return _endtime; } }
	public string chaptername { get { return _chaptername; } }
	public string chapterdes { get { return _chapterdes; } }
	public string chaptertalk { get { return _chaptertalk; } }

	/// <summary>
	/// Declared new instead of override, so it runs only when the call is made through a
	/// Mission-typed reference; through an XmlObject reference the base Parse(XmlNode) runs
	/// instead. Each column is read from a child element of the same name. An absent element leaves
	/// the field's current value, and an int column throws if its text is not an integer.
	/// </summary>
	public new void Parse(XmlNode node) {
		XmlNode child;
		// SelectSingleNode takes an XPath expression, and a bare name matches only a direct child
		// element with that name, so deeper elements with the same name are not seen.
		if ((child = node.SelectSingleNode("id")) != null)
			_id = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("type")) != null)
			_type = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("group")) != null)
			_group = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("sgroup")) != null)
			_sgroup = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("stype")) != null)
			_stype = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("client")) != null)
			_client = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("behavior")) != null)
			_behavior = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data1")) != null)
			_data1 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data2")) != null)
			_data2 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data3")) != null)
			_data3 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data4")) != null)
			_data4 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data5")) != null)
			_data5 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data6")) != null)
			_data6 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("data7")) != null)
			_data7 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("premission")) != null)
			_premission = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("trigger")) != null)
			_trigger = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("triggerdata")) != null)
			_triggerdata = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("repeat")) != null)
			_repeat = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("cycle")) != null)
			_cycle = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("exp")) != null)
			_exp = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("gold")) != null)
			_gold = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("diamond")) != null)
			_diamond = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item1")) != null)
			_item1 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num1")) != null)
			_num1 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item2")) != null)
			_item2 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num2")) != null)
			_num2 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item3")) != null)
			_item3 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num3")) != null)
			_num3 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item4")) != null)
			_item4 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num4")) != null)
			_num4 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item5")) != null)
			_item5 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num5")) != null)
			_num5 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item6")) != null)
			_item6 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num6")) != null)
			_num6 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item7")) != null)
			_item7 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num7")) != null)
			_num7 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item8")) != null)
			_item8 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num8")) != null)
			_num8 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item9")) != null)
			_item9 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num9")) != null)
			_num9 = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("point")) != null)
			_point = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("achpoint")) != null)
			_achpoint = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("corppoint")) != null)
			_corppoint = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("ptitle")) != null)
			_ptitle = child.InnerText;
		if ((child = node.SelectSingleNode("mail")) != null)
			_mail = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("show")) != null)
			_show = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("conceal")) != null)
			_conceal = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("picturename")) != null)
			_picturename = child.InnerText;
		if ((child = node.SelectSingleNode("title")) != null)
			_title = child.InnerText;
		if ((child = node.SelectSingleNode("des")) != null)
			_des = child.InnerText;
		if ((child = node.SelectSingleNode("url")) != null)
			_url = child.InnerText;
		if ((child = node.SelectSingleNode("coordinates")) != null)
			_coordinates = child.InnerText;
		if ((child = node.SelectSingleNode("starttime")) != null)
			_starttime = child.InnerText;
		if ((child = node.SelectSingleNode("endtime")) != null)
			_endtime = child.InnerText;
		if ((child = node.SelectSingleNode("chaptername")) != null)
			_chaptername = child.InnerText;
		if ((child = node.SelectSingleNode("chapterdes")) != null)
			_chapterdes = child.InnerText;
		if ((child = node.SelectSingleNode("chaptertalk")) != null)
			_chaptertalk = child.InnerText;

		// The reward struct is filled by querying the same child elements a second time, so it
		// ends up with the same values as _exp, _gold, _diamond, the item/num pairs and _point.
		// achpoint and corppoint have no member in it.
		if ((child = node.SelectSingleNode("exp")) != null)
			_taskRewardStruct.ExpReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("gold")) != null)
			_taskRewardStruct.GoldReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("diamond")) != null)
			_taskRewardStruct.DiamondReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item1")) != null)
			_taskRewardStruct.Item1Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num1")) != null)
			_taskRewardStruct.Item1CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item2")) != null)
			_taskRewardStruct.Item2Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num2")) != null)
			_taskRewardStruct.Item2CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item3")) != null)
			_taskRewardStruct.Item3Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num3")) != null)
			_taskRewardStruct.Item3CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item4")) != null)
			_taskRewardStruct.Item4Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num4")) != null)
			_taskRewardStruct.Item4CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item5")) != null)
			_taskRewardStruct.Item5Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num5")) != null)
			_taskRewardStruct.Item5CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item6")) != null)
			_taskRewardStruct.Item6Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num6")) != null)
			_taskRewardStruct.Item6CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item7")) != null)
			_taskRewardStruct.Item7Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num7")) != null)
			_taskRewardStruct.Item7CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item8")) != null)
			_taskRewardStruct.Item8Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num8")) != null)
			_taskRewardStruct.Item8CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("item9")) != null)
			_taskRewardStruct.Item9Reward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("num9")) != null)
			_taskRewardStruct.Item9CountReward = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("point")) != null)
			_taskRewardStruct.ScorePoint = int.Parse(child.InnerText);
	}

	/// <summary>
	/// The cast throws InvalidCastException when node is not a MissionScript. Fields are copied
	/// straight across, the reward struct is then set from the just-copied fields, and base.Parse
	/// runs last.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		MissionScript script = (MissionScript)node;
		_id = script.id;
		_type = script.type;
		_group = script.group;
		_sgroup = script.sgroup;
		_stype = script.stype;
		_client = script.client;
		_behavior = script.behavior;
		_data1 = script.data1;
		_data2 = script.data2;
		_data3 = script.data3;
		_data4 = script.data4;
		_data5 = script.data5;
		_data6 = script.data6;
		_data7 = script.data7;
		_premission = script.premission;
		_trigger = script.trigger;
		_triggerdata = script.triggerdata;
		_repeat = script.repeat;
		_cycle = script.cycle;
		_exp = script.exp;
		_gold = script.gold;
		_diamond = script.diamond;
		_item1 = script.item1;
		_num1 = script.num1;
		_item2 = script.item2;
		_num2 = script.num2;
		_item3 = script.item3;
		_num3 = script.num3;
		_item4 = script.item4;
		_num4 = script.num4;
		_item5 = script.item5;
		_num5 = script.num5;
		_item6 = script.item6;
		_num6 = script.num6;
		_item7 = script.item7;
		_num7 = script.num7;
		_item8 = script.item8;
		_num8 = script.num8;
		_item9 = script.item9;
		_num9 = script.num9;
		_point = script.point;
		_achpoint = script.achpoint;
		_corppoint = script.corppoint;
		_ptitle = script.ptitle;
		_mail = script.mail;
		_show = script.show;
		_conceal = script.conceal;
		_picturename = script.picturename;
		_title = script.title;
		_des = script.des;
		_url = script.url;
		_coordinates = script.coordinates;
		_starttime = script.starttime;
		_endtime = script.endtime;
		_chaptername = script.chaptername;
		_chapterdes = script.chapterdes;
		_chaptertalk = script.chaptertalk;

		// These lines read the fields assigned above, so this block must stay after them, or the
		// struct would get the values the object held before this call.
		_taskRewardStruct.ExpReward = _exp;
		_taskRewardStruct.GoldReward = _gold;
		_taskRewardStruct.DiamondReward = _diamond;
		_taskRewardStruct.Item1Reward = _item1;
		_taskRewardStruct.Item1CountReward = _num1;
		_taskRewardStruct.Item2Reward = _item2;
		_taskRewardStruct.Item2CountReward = _num2;
		_taskRewardStruct.Item3Reward = _item3;
		_taskRewardStruct.Item3CountReward = _num3;
		_taskRewardStruct.Item4Reward = _item4;
		_taskRewardStruct.Item4CountReward = _num4;
		_taskRewardStruct.Item5Reward = _item5;
		_taskRewardStruct.Item5CountReward = _num5;
		_taskRewardStruct.Item6Reward = _item6;
		_taskRewardStruct.Item6CountReward = _num6;
		_taskRewardStruct.Item7Reward = _item7;
		_taskRewardStruct.Item7CountReward = _num7;
		_taskRewardStruct.Item8Reward = _item8;
		_taskRewardStruct.Item8CountReward = _num8;
		_taskRewardStruct.Item9Reward = _item9;
		_taskRewardStruct.Item9CountReward = _num9;
		_taskRewardStruct.ScorePoint = _point;
		base.Parse(node);
	}

	public override void Clear() {
	}

	/// <summary>
	/// MemberwiseClone makes a shallow copy: the reward struct is duplicated by value and the
	/// string references are shared.
	/// </summary>
	public override object Copy() {
		return MemberwiseClone();
	}
}

/// <summary>
/// Value type bundling the reward columns: exp, gold, diamond, nine item id and count pairs, and a
/// score. default(TaskRewardStruct) has every member at 0, and copies made by assignment are
/// independent of each other.
/// </summary>
public struct TaskRewardStruct {
	private int _expReward;
	private int _goldReward;
	private int _diamondReward;
	private int _item1Reward;
	private int _item1CountReward;
	private int _item2Reward;
	private int _item2CountReward;
	private int _item3Reward;
	private int _item3CountReward;
	private int _item4Reward;
	private int _item4CountReward;
	private int _item5Reward;
	private int _item5CountReward;
	private int _item6Reward;
	private int _item6CountReward;
	private int _item7Reward;
	private int _item7CountReward;
	private int _item8Reward;
	private int _item8CountReward;
	private int _item9Reward;
	private int _item9CountReward;
	private int _scorePoint;

	/// <summary>
	/// Parameters follow the field order exactly. With 22 ints of one type, swapping two arguments
	/// still compiles without any error.
	/// </summary>
	public TaskRewardStruct(int expReward, int goldReward, int diamondReward,
		int item1Reward, int item1CountReward, int item2Reward, int item2CountReward,
		int item3Reward, int item3CountReward, int item4Reward, int item4CountReward,
		int item5Reward, int item5CountReward, int item6Reward, int item6CountReward,
		int item7Reward, int item7CountReward, int item8Reward, int item8CountReward,
		int item9Reward, int item9CountReward, int scorePoint) {
		_expReward = expReward;
		_goldReward = goldReward;
		_diamondReward = diamondReward;
		_item1Reward = item1Reward;
		_item1CountReward = item1CountReward;
		_item2Reward = item2Reward;
		_item2CountReward = item2CountReward;
		_item3Reward = item3Reward;
		_item3CountReward = item3CountReward;
		_item4Reward = item4Reward;
		_item4CountReward = item4CountReward;
		_item5Reward = item5Reward;
		_item5CountReward = item5CountReward;
		_item6Reward = item6Reward;
		_item6CountReward = item6CountReward;
		_item7Reward = item7Reward;
		_item7CountReward = item7CountReward;
		_item8Reward = item8Reward;
		_item8CountReward = item8CountReward;
		_item9Reward = item9Reward;
		_item9CountReward = item9CountReward;
		_scorePoint = scorePoint;
	}

	public int ExpReward { get { return _expReward; } set { _expReward = value; } }
	public int GoldReward { get { return _goldReward; } set { _goldReward = value; } }
	public int DiamondReward { get { return _diamondReward; } set { _diamondReward = value; } }
	public int Item1Reward { get { return _item1Reward; } set { _item1Reward = value; } }
	public int Item1CountReward { get { return _item1CountReward; } set { _item1CountReward = value; } }
	public int Item2Reward { get { return _item2Reward; } set { _item2Reward = value; } }
	public int Item2CountReward { get { return _item2CountReward; } set { _item2CountReward = value; } }
	public int Item3Reward { get { return _item3Reward; } set { _item3Reward = value; } }
	public int Item3CountReward { get { return _item3CountReward; } set { _item3CountReward = value; } }
	public int Item4Reward { get { return _item4Reward; } set { _item4Reward = value; } }
	public int Item4CountReward { get { return _item4CountReward; } set { _item4CountReward = value; } }
	public int Item5Reward { get { return _item5Reward; } set { _item5Reward = value; } }
	public int Item5CountReward { get { return _item5CountReward; } set { _item5CountReward = value; } }
	public int Item6Reward { get { return _item6Reward; } set { _item6Reward = value; } }
	public int Item6CountReward { get { return _item6CountReward; } set { _item6CountReward = value; } }
	public int Item7Reward { get { return _item7Reward; } set { _item7Reward = value; } }
	public int Item7CountReward { get { return _item7CountReward; } set { _item7CountReward = value; } }
	public int Item8Reward { get { return _item8Reward; } set { _item8Reward = value; } }
	public int Item8CountReward { get { return _item8CountReward; } set { _item8CountReward = value; } }
	public int Item9Reward { get { return _item9Reward; } set { _item9Reward = value; } }
	public int Item9CountReward { get { return _item9CountReward; } set { _item9CountReward = value; } }
	public int ScorePoint { get { return _scorePoint; } set { _scorePoint = value; } }
}

public class ModelSort : XmlObject {
	private string _picid;
	private int _show;
	private string _modeid;

	public override int id { get { return _id; } }
	public override string name { get { return _name; } }
	public string picid { get { return _picid; } }
	public int show { get { return _show; } }
	public string modeid { get { return _modeid; } }

	/// <summary>
	/// Reads the five columns from same-named child elements, leaving a field unchanged when its
	/// element is missing, then passes the node to the base Parse.
	/// </summary>
	public override void Parse(XmlNode node) {
		XmlNode child;
		if ((child = node.SelectSingleNode("id")) != null)
			_id = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("name")) != null)
			_name = child.InnerText;
		if ((child = node.SelectSingleNode("picid")) != null)
			_picid = child.InnerText;
		if ((child = node.SelectSingleNode("show")) != null)
			_show = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("modeid")) != null)
			_modeid = child.InnerText;
		base.Parse(node);
	}

	/// <summary>
	/// Throws InvalidCastException unless node is a ModelSortScript.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		ModelSortScript script = (ModelSortScript)node;
		_id = script.id;
		_name = script.name;
		_picid = script.picid;
		_show = script.show;
		_modeid = script.modeid;
		base.Parse(node);
	}

	public override string ToString() {
		return string.Format("ModelSort:[,id={0},name={1},picid={2},show={3},modeid={4}]", id, name, picid, show, modeid);
	}

	public override void Clear() {
	}

	public override object Copy() {
		return MemberwiseClone();
	}

	/// <summary>
	/// Expects the layout CopyTo produces: id, name, picid, show and modeid at indexes 0 to 4. The
	/// int slots must hold boxed ints, since unboxing with (int) throws InvalidCastException for
	/// any other boxed type; the string slots may be null. A null array is ignored, while an array
	/// shorter than five throws IndexOutOfRangeException partway, after some fields have already
	/// been set.
	/// </summary>
	public void CopyFrom(object[] obj) {
		if (obj == null)
			return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_picid = (string)obj[2];
		_show = (int)obj[3];
		_modeid = (string)obj[4];
	}

	/// <summary>
	/// Builds a new array and boxes the two ints on each call. Passing the result to CopyFrom on
	/// another ModelSort reproduces all five fields.
	/// </summary>
	public object[] CopyTo() {
		return new object[] { _id, _name, _picid, _show, _modeid };
	}
}

public class Modelist : XmlObject {
	private int _listid;
	private string _modelname;
	private int _grouplable;
	private int _modelable;
	private int _defaultselectmodel;
	private int _international;
	private int _hide;

	public int listid { get { return _listid; } }
	public string modelname { get { return _modelname; } }
	public int grouplable { get { return _grouplable; } }
	public override int id { get { return _id; } }
	public int modelable { get { return _modelable; } }
	public int defaultselectmodel { get { return _defaultselectmodel; } }
	public int international { get { return _international; } }
	public int hide { get { return _hide; } }

	/// <summary>
	/// Column order matches CopyTo and CopyFrom, with id in fourth place. A missing element keeps
	/// the old value, and the node is passed to the base Parse at the end.
	/// </summary>
	public override void Parse(XmlNode node) {
		XmlNode child;
		if ((child = node.SelectSingleNode("listid")) != null)
			_listid = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("modelname")) != null)
			_modelname = child.InnerText;
		if ((child = node.SelectSingleNode("grouplable")) != null)
			_grouplable = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("id")) != null)
			_id = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("modelable")) != null)
			_modelable = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("defaultselectmodel")) != null)
			_defaultselectmodel = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("international")) != null)
			_international = int.Parse(child.InnerText);
		if ((child = node.SelectSingleNode("hide")) != null)
			_hide = int.Parse(child.InnerText);
		base.Parse(node);
	}

	/// <summary>
	/// Throws InvalidCastException unless node is a ModelistScript. base.Parse runs after all eight
	/// fields are set.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		ModelistScript script = (ModelistScript)node;
		_listid = script.listid;
		_modelname = script.modelname;
		_grouplable = script.grouplable;
		_id = script.id;
		_modelable = script.modelable;
		_defaultselectmodel = script.defaultselectmodel;
		_international = script.international;
		_hide = script.hide;
		base.Parse(node);
	}

	public override string ToString() {
		return string.Format("Modelist:[,listid={0},modelname={1},grouplable={2},id={3},modelable={4},defaultselectmodel={5},international={6},hide={7}]",
			listid, modelname, grouplable, id, modelable, defaultselectmodel, international, hide);
	}

	public override void Clear() {
	}

	public override object Copy() {
		return MemberwiseClone();
	}

	/// <summary>
	/// Reads indexes 0 to 7 in CopyTo's order: listid, modelname, grouplable, id, modelable,
	/// defaultselectmodel, international, hide. Only modelname is a string slot; every other slot
	/// must hold a boxed int. A null array is ignored.
	/// </summary>
	public void CopyFrom(object[] obj) {
		if (obj == null)
			return;
		_listid = (int)obj[0];
		_modelname = (string)obj[1];
		_grouplable = (int)obj[2];
		_id = (int)obj[3];
		_modelable = (int)obj[4];
		_defaultselectmodel = (int)obj[5];
		_international = (int)obj[6];
		_hide = (int)obj[7];
	}

	/// <summary>
	/// Eight-slot snapshot that CopyFrom can read back field for field.
	/// </summary>
	public object[] CopyTo() {
		return new object[] { _listid, _modelname, _grouplable, _id, _modelable, _defaultselectmodel, _international, _hide };
	}
}
