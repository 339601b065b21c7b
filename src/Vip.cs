/*
 * Holds a record of twelve integers, three strings and one string array, read from XML child
 * elements or from a VipScript and then exposed through get-only properties. Unlike Uavui,
 * Versionpic and Vipactivation, it reads no id element and keeps no id in its 16-slot CopyTo and
 * CopyFrom array, so slot 0 is level. Both Parse overloads set the fields and then call the base
 * Parse, and Copy gives a shallow clone.
 */
using System.Xml;

public class Vip : XmlObject
{
	private int _level;
	private int _exp;
	/// <summary>
	/// vippic is an array built by ParseToStrArr, while vippic1 is a single string taken verbatim;
	/// the two are filled from separate elements.
	/// </summary>
	private string[] _vippic;
	/// <summary>
	/// chatcolor is stored as raw text, and no format is checked here.
	/// </summary>
	private string _chatcolor;
	private int _vipexp;
	private int _vipgold;
	private int _vippreventko;
	private int _unlockbag;
	private int _exchangegold;
	private int _vipmagazine;
	private int _grenades;
	private int _shotdiamond;
	private string _des;
	private string _vippic1;
	private int _givingtime;
	private int _versionpic;

	public int level
	{
		get
		{
			return this._level;
		}
	}

	public int exp
	{
		get
		{
			return this._exp;
		}
	}

	public string[] vippic
	{
		get
		{
			return this._vippic;
		}
	}

	public string chatcolor
	{
		get
		{
			return this._chatcolor;
		}
	}

	public int vipexp
	{
		get
		{
			return this._vipexp;
		}
	}

	public int vipgold
	{
		get
		{
			return this._vipgold;
		}
	}

	public int vippreventko
	{
		get
		{
			return this._vippreventko;
		}
	}

	public int unlockbag
	{
		get
		{
			return this._unlockbag;
		}
	}

	public int exchangegold
	{
		get
		{
			return this._exchangegold;
		}
	}

	public int vipmagazine
	{
		get
		{
			return this._vipmagazine;
		}
	}

	public int grenades
	{
		get
		{
			return this._grenades;
		}
	}

	public int shotdiamond
	{
		get
		{
			return this._shotdiamond;
		}
	}

	public string des
	{
		get
		{
			return this._des;
		}
	}

	public string vippic1
	{
		get
		{
			return this._vippic1;
		}
	}

	public int givingtime
	{
		get
		{
			return this._givingtime;
		}
	}

	public int versionpic
	{
		get
		{
			return this._versionpic;
		}
	}

	/// <summary>
	/// A missing element leaves its field unchanged, so a record parsed without &lt;grenades&gt;
	/// keeps 0 on a new object. An empty or out-of-range integer element throws, leaving the
	/// earlier fields already set and base.Parse skipped.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("level") != null)
		{
			this._level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if (node.SelectSingleNode("exp") != null)
		{
			this._exp = int.Parse(node.SelectSingleNode("exp").InnerText);
		}
		if (node.SelectSingleNode("vippic") != null)
		{
			// The element layout of the resulting array is decided by ParseToStrArr in XmlObject.
			this._vippic = base.ParseToStrArr(node.SelectSingleNode("vippic").InnerText);
		}
		if (node.SelectSingleNode("chatcolor") != null)
		{
			this._chatcolor = node.SelectSingleNode("chatcolor").InnerText;
		}
		if (node.SelectSingleNode("vipexp") != null)
		{
			this._vipexp = int.Parse(node.SelectSingleNode("vipexp").InnerText);
		}
		if (node.SelectSingleNode("vipgold") != null)
		{
			this._vipgold = int.Parse(node.SelectSingleNode("vipgold").InnerText);
		}
		if (node.SelectSingleNode("vippreventko") != null)
		{
			this._vippreventko = int.Parse(node.SelectSingleNode("vippreventko").InnerText);
		}
		if (node.SelectSingleNode("unlockbag") != null)
		{
			this._unlockbag = int.Parse(node.SelectSingleNode("unlockbag").InnerText);
		}
		if (node.SelectSingleNode("exchangegold") != null)
		{
			this._exchangegold = int.Parse(node.SelectSingleNode("exchangegold").InnerText);
		}
		if (node.SelectSingleNode("vipmagazine") != null)
		{
			this._vipmagazine = int.Parse(node.SelectSingleNode("vipmagazine").InnerText);
		}
		if (node.SelectSingleNode("grenades") != null)
		{
			this._grenades = int.Parse(node.SelectSingleNode("grenades").InnerText);
		}
		if (node.SelectSingleNode("shotdiamond") != null)
		{
			this._shotdiamond = int.Parse(node.SelectSingleNode("shotdiamond").InnerText);
		}
		if (node.SelectSingleNode("des") != null)
		{
			this._des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("vippic1") != null)
		{
			this._vippic1 = node.SelectSingleNode("vippic1").InnerText;
		}
		if (node.SelectSingleNode("givingtime") != null)
		{
			this._givingtime = int.Parse(node.SelectSingleNode("givingtime").InnerText);
		}
		if (node.SelectSingleNode("versionpic") != null)
		{
			// This is the last element read; the read order matters only for which fields are
			// already overwritten when a parse fails.
			this._versionpic = int.Parse(node.SelectSingleNode("versionpic").InnerText);
		}
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		// A non-VipScript argument throws InvalidCastException. Otherwise every field is
		// overwritten with no presence check.
		VipScript vipScript = (VipScript)node;
		this._level = vipScript.level;
		this._exp = vipScript.exp;
		this._vippic = vipScript.vippic;
		this._chatcolor = vipScript.chatcolor;
		this._vipexp = vipScript.vipexp;
		this._vipgold = vipScript.vipgold;
		this._vippreventko = vipScript.vippreventko;
		this._unlockbag = vipScript.unlockbag;
		this._exchangegold = vipScript.exchangegold;
		this._vipmagazine = vipScript.vipmagazine;
		this._grenades = vipScript.grenades;
		this._shotdiamond = vipScript.shotdiamond;
		this._des = vipScript.des;
		this._vippic1 = vipScript.vippic1;
		this._givingtime = vipScript.givingtime;
		this._versionpic = vipScript.versionpic;
		base.Parse(node);
	}

	public override string ToString()
	{
		// vippic prints as System.String[] rather than its items, and the text starts with level
		// because no id is included.
		return string.Format("Vip:[,level={0},exp={1},vippic={2},chatcolor={3},vipexp={4},vipgold={5},vippreventko={6},unlockbag={7},exchangegold={8},vipmagazine={9},grenades={10},shotdiamond={11},des={12},vippic1={13},givingtime={14},versionpic={15}]", new object[]
		{
			this.level,
			this.exp,
			this.vippic,
			this.chatcolor,
			this.vipexp,
			this.vipgold,
			this.vippreventko,
			this.unlockbag,
			this.exchangegold,
			this.vipmagazine,
			this.grenades,
			this.shotdiamond,
			this.des,
			this.vippic1,
			this.givingtime,
			this.versionpic
		});
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		// The clone shares the _vippic array with this instance.
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Needs at least 16 slots in CopyTo order. Slot 2 must be a string[] or null, and the int
	/// slots must hold boxed ints, so a null in one of them throws NullReferenceException.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null)
		{
			return;
		}
		this._level = (int)obj[0];
		this._exp = (int)obj[1];
		// Stores the passed array itself rather than a copy.
		this._vippic = (string[])obj[2];
		this._chatcolor = (string)obj[3];
		this._vipexp = (int)obj[4];
		this._vipgold = (int)obj[5];
		this._vippreventko = (int)obj[6];
		this._unlockbag = (int)obj[7];
		this._exchangegold = (int)obj[8];
		this._vipmagazine = (int)obj[9];
		this._grenades = (int)obj[10];
		this._shotdiamond = (int)obj[11];
		this._des = (string)obj[12];
		this._vippic1 = (string)obj[13];
		this._givingtime = (int)obj[14];
		this._versionpic = (int)obj[15];
	}

	public object[] CopyTo()
	{
		// The slot order here must match CopyFrom exactly: level at 0, vippic at 2 and versionpic
		// at 15.
		return new object[]
		{
			this._level,
			this._exp,
			this._vippic,
			this._chatcolor,
			this._vipexp,
			this._vipgold,
			this._vippreventko,
			this._unlockbag,
			this._exchangegold,
			this._vipmagazine,
			this._grenades,
			this._shotdiamond,
			this._des,
			this._vippic1,
			this._givingtime,
			this._versionpic
		};
	}
}
