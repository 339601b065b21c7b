/// <summary>
/// Holds display and classification values for one item as plain read-write properties, each getter
/// and setter touching only its own field with no checks. type, id and name are virtual so
/// subclasses can replace them, and _id and _name are protected so subclasses can set them
/// directly.
/// </summary>
public class Uibase
{
	private CUSTOMTYPE _type;

	protected int _id;

	protected string _name;

	private string _description;

	private string[] _source;

	private string _picid;

	/// <summary>
	/// icon is an int here, while picid, spriteid, squareid and subspriteid are strings.
	/// </summary>
	private int _icon;

	private string _spriteid;

	private string _squareid;

	private int _specialaction;

	private int _weaponsoft;

	private int _subclass;

	private int _quality;

	private string _subspriteid;

	private int _canuse;

	private int _reqnum;

	/// <summary>
	/// Setting type only stores the value; nothing else in this class reacts to it.
	/// </summary>
	public virtual CUSTOMTYPE type
	{
		get
		{
			return this._type;
		}
		set
		{
			this._type = value;
		}
	}

	public virtual int id
	{
		get
		{
			return this._id;
		}
		set
		{
			this._id = value;
		}
	}

	public virtual string name
	{
		get
		{
			return this._name;
		}
		set
		{
			this._name = value;
		}
	}

	public string description
	{
		get
		{
			return this._description;
		}
		set
		{
			this._description = value;
		}
	}

	/// <summary>
	/// The setter stores the caller's array reference, so later changes to that array show through
	/// this property.
	/// </summary>
	public string[] source
	{
		get
		{
			return this._source;
		}
		set
		{
			this._source = value;
		}
	}

	public string picid
	{
		get
		{
			return this._picid;
		}
		set
		{
			this._picid = value;
		}
	}

	public int icon
	{
		get
		{
			return this._icon;
		}
		set
		{
			this._icon = value;
		}
	}

	public string spriteid
	{
		get
		{
			return this._spriteid;
		}
		set
		{
			this._spriteid = value;
		}
	}

	public string squareid
	{
		get
		{
			return this._squareid;
		}
		set
		{
			this._squareid = value;
		}
	}

	public int specialaction
	{
		get
		{
			return this._specialaction;
		}
		set
		{
			this._specialaction = value;
		}
	}

	public int weaponsoft
	{
		get
		{
			return this._weaponsoft;
		}
		set
		{
			this._weaponsoft = value;
		}
	}

	public int subclass
	{
		get
		{
			return this._subclass;
		}
		set
		{
			this._subclass = value;
		}
	}

	public int quality
	{
		get
		{
			return this._quality;
		}
		set
		{
			this._quality = value;
		}
	}

	public string subspriteid
	{
		get
		{
			return this._subspriteid;
		}
		set
		{
			this._subspriteid = value;
		}
	}

	public int canuse
	{
		get
		{
			return this._canuse;
		}
		set
		{
			this._canuse = value;
		}
	}

	public int reqnum
	{
		get
		{
			return this._reqnum;
		}
		set
		{
			this._reqnum = value;
		}
	}
}
