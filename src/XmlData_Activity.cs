/*
 * Turns game configuration tables into lookup collections of typed row objects. Each *XToData
 * class derives from DataBasicXml and creates its collection in its constructor. For many tables
 * it then passes an array of ScriptableBase records from XmlsManager.Xml to LoadXmlDataToDic,
 * which builds a new row object per record, calls its Parse and hands it to the class's
 * OnParseElement override to store. DataBasicXml can also read a TextAsset under Resources
 * "data/", walk the ROW nodes under ROWDATA and call the class's dataToMyClass override per row;
 * row classes read their fields from that node's child tags. Lookups by id return null when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
/// <summary>
/// Row of the accessories table, built straight from one ROW node. Each property returns the value
/// read at construction, or the field default (0 or null) when the tag was absent.
/// </summary>
public class accessoriesData
{
	//旧接口，已废弃
	private XmlNode _xml = null;
	private int _groupid;
	private string _activityName;
	private string _picturename;
	private string _picurl;
	private string _button;
	private string _buttonurl;
	private string _des;
	
	/// <summary>
	/// With a null node every field keeps its default. Each tag is copied only when present, and a
	/// non-numeric groupid makes int.Parse throw FormatException.
	/// </summary>
	public accessoriesData(XmlNode vXml = null)
	{ 
		if (vXml == null) return;
		_xml = vXml;
		if (_xml.SelectSingleNode("groupid") != null) _groupid = int.Parse(_xml.SelectSingleNode("groupid").InnerText); 
		if (_xml.SelectSingleNode("activityname") != null) _activityName = _xml.SelectSingleNode("activityname").InnerText; 
		if (_xml.SelectSingleNode("picturename") != null) _picturename = _xml.SelectSingleNode("picturename").InnerText; 
		if (_xml.SelectSingleNode("picurl") != null) _picurl = _xml.SelectSingleNode("picurl").InnerText; 
		if (_xml.SelectSingleNode("button") != null) _button = _xml.SelectSingleNode("button").InnerText; 
		if (_xml.SelectSingleNode("buttonurl") != null) _buttonurl = _xml.SelectSingleNode("buttonurl").InnerText; 
		if (_xml.SelectSingleNode("des") != null) _des = _xml.SelectSingleNode("des").InnerText; 
	}
	
	public int groupId { get { return _groupid; } }
	public string activityName { get { return _activityName; } }
	public string picturename { get { return _picturename; } }
	public string picurl { get { return _picurl; } }
	public string buttonName { get { return _button; } }
	public string buttonUrl { get { return _buttonurl; } }
	public string des { get { return _des; } }
}
/// <summary>
/// Keeps accessories rows keyed by groupId; rows reach it only through dataToMyClass.
/// </summary>
public class accessoriesXToData : DataBasicXml
{	
	//旧接口，已废弃
	private Dictionary<int,accessoriesData> _list;
	public accessoriesXToData()
	{
		_list = new Dictionary<int,accessoriesData>();
        GetXmlFromPath("accessories");
	}
	public Dictionary<int,accessoriesData> list { get { return _list; } }
	/// <summary>
	/// Indexer assignment means a later row with the same groupId replaces the earlier one, and
	/// rows without a groupid tag all land on key 0.
	/// </summary>
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		accessoriesData vdata = new accessoriesData(childxml);
		_list[vdata.groupId] = vdata;
	}
	public accessoriesData getDataById(int vId)
	{
		if (_list.ContainsKey(vId)) {
			return _list[vId];
		}
		return null;
	}
}
/// <summary>
/// Activity table keyed by serial.
/// </summary>
public class ActivityXToData : DataBasicXml
{
	private Dictionary<int, Activity> _list;

	public ActivityXToData()
    {
		// The collection must exist before LoadXmlDataToDic runs, because OnParseElement writes
		// each parsed element into it during that call.
		_list = new Dictionary<int, Activity>();
        GetXmlFromPath("activity");
		LoadXmlDataToDic<Activity>(XmlsManager.Xml.activity, OnParseElement);
    }

	public Dictionary<int, Activity> list { get { return _list; } }

	/// <summary>
	/// The cast yields null for an element that is not an Activity, and reading serial then throws
	/// NullReferenceException. A repeated serial overwrites the earlier entry.
	/// </summary>
	protected override void OnParseElement(ScriptableBase elem)
	{
		Activity pData = elem as Activity;
		_list[pData.serial] = pData;
	}
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Activity pData = new Activity();
		pData.Parse (childxml);
		Debug.Log("dataToMyClass >>" + pData.serial);
		_list[pData.serial] = pData;
	}
	
	public Activity getDataById(int vId)
	{
		if (_list.ContainsKey(vId))
		{
			return _list[vId];
		}
		return null;
	}
}
public class CheckinsXToData : DataBasicXml
{
	private Dictionary<int, Checkins> _list;

	public CheckinsXToData()
    {
		_list = new Dictionary<int, Checkins>();
        GetXmlFromPath("checkins");
		LoadXmlDataToDic<Checkins>(XmlsManager.Xml.checkins, OnParseElement);
    }

	public Dictionary<int, Checkins> list { get { return _list; } }

	/// <summary>
	/// Uses Add, so a duplicate gridid in the XmlsManager records throws ArgumentException, while
	/// the ROW route below overwrites instead.
	/// </summary>
	protected override void OnParseElement(ScriptableBase elem)
	{
		Checkins pData = elem as Checkins;
		_list.Add(pData.gridid, pData);
	}
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Checkins pData = new Checkins();
		pData.Parse (childxml);
		_list[pData.gridid] = pData;
	}
	
	public Checkins getDataById(int vId)
	{
		if (_list.ContainsKey(vId))
		{
			return _list[vId];
		}
		return null;
	}
}



/// <summary>
/// Pairs a string id with an int type read from a ROW node.
/// </summary>
public class AnimatorTypeData
{
	private XmlNode _xml = null;
	private int _type;
	public AnimatorTypeData(XmlNode vXml = null)
	{ 
		if (vXml == null) return;
		_xml = vXml;
		if (_xml.SelectSingleNode("id") != null) _id = _xml.SelectSingleNode("id").InnerText; 
		if (_xml.SelectSingleNode("type") != null) _type = int.Parse(_xml.SelectSingleNode("type").InnerText); 
	}
	
	/// <summary>
	/// Field initializers run before the constructor body, so a row without an id tag keeps the
	/// empty string rather than null.
	/// </summary>
	private string _id = string.Empty;
	public string id { get { return _id; } }
	public int type { get { return _type; } }
}

public class AnimatorTypeXToData : DataBasicXml
{
	private Dictionary<string, AnimatorTypeData> _list;
	public AnimatorTypeXToData()
	{
		_list = new Dictionary<string, AnimatorTypeData>();
        GetXmlFromPath("animatorType");
	}
	
	public Dictionary<string, AnimatorTypeData> list { get { return _list; } }
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		AnimatorTypeData vdata = new AnimatorTypeData(childxml);
		// Add throws ArgumentException on a repeated id, including two rows that both lack the tag
		// and so share the empty-string key.
		_list.Add(vdata.id, vdata);
	}
	
	public AnimatorTypeData getDataById(string vId)
	{
		if (_list.ContainsKey(vId)) {
			return _list[vId];
		}
		return null;
	}
}
/// <summary>
/// Base of the loaders here: holds the loaded document, the shared load counter and callback, and
/// the two virtual hooks that subclasses override to store rows.
/// </summary>
public class DataBasicXml
{
    private string dataPath { get { return PathTool.dataPath; } }
	
	private XmlDocument _xml;
	
	//旧接口，已废弃
	public void GetXmlFromPath(string xmlpath)
	{
    }

    /// <summary>
    /// Loads "data/" plus xmlpath as a TextAsset from Resources, parses it into _xml and dispatches
    /// its rows through getXmlNade; xmlpath "box", for example, is looked up as "data/box".
    /// </summary>
    void LoadAndGetXml(string xmlpath)
    {
        string result = string.Empty;
        XmlDocument xmlDoc = new XmlDocument();
        // The builder is static, so it collects every requested path, one per line, across all
        // loader instances.
        sb.Append(xmlpath); sb.Append("\n");
		string xmlpath1 = "data/" + xmlpath;
		System.Object asset = Resources.Load(xmlpath1, typeof(TextAsset));
		// When the asset is missing the method returns before onLoad fires and before count moves,
		// leaving _xml unchanged.
		if(asset ==null){
			return;
		}
		// onLoad receives the value before the increment, so the first successful load reports 0
		// and the next reports 1. count and onLoad are static and shared by all loaders.
		if (onLoad != null) onLoad(count++);
		// For a TextAsset, ToString returns the file's text.
		result = asset.ToString();
        // Malformed text makes LoadXml throw XmlException before _xml is replaced.
        xmlDoc.LoadXml(result);
			_xml = xmlDoc;
			//返回xml文件<ROWDATA> 节点的相关数据，直接用XmlNode接收
			getXmlNade();
    }
	
	/// <summary>
	/// Dispatches every ROW child of ROWDATA to dataToMyClass except the first. With ROW elements
	/// A, B and C, i reaches 1 on A, which is skipped, so only B and C are passed on; children with
	/// other names do not advance i.
	/// </summary>
	private void getXmlNade()
	{
		// A document without a root-level ROWDATA element gives null here, and the foreach then
		// throws NullReferenceException.
		XmlNode xn = _xml.SelectSingleNode("ROWDATA");
		int i = 0;
		foreach (XmlNode child in xn)
		{
			XmlNode xe = child;
			if (xe.Name == "ROW")
			{
				i ++;
				if(i == 1)continue;			//第一行为注释不做操作
				dataToMyClass(xe);
			}
		}
	}

	public static int count = 0;
	public static Callback<int> onLoad;
	
	/// <summary>
	/// For each record, creates a fresh T, lets it Parse the record and hands it to onElement; with
	/// a null callback the parsed objects are dropped. A null array throws NullReferenceException
	/// on Length, and an empty one does nothing.
	/// </summary>
	virtual public void LoadXmlDataToDic<T>(ScriptableBase[] data, Callback<T> onElement) where T : ScriptableBase, new()
	{
		int length = data.Length;
		for(int i = 0; i < length; i++)
		{
			T pObj = new T();
			pObj.Parse(data[i]);
			if(onElement != null) onElement(pObj);
		}
	}
	
	static StringBuilder sb = new StringBuilder();

	/// <summary>
	/// Does nothing here; subclasses override it to store each element produced by
	/// LoadXmlDataToDic.
	/// </summary>
	virtual protected void OnParseElement(ScriptableBase elem)
	{
		
	}
	
	public string PathURL = string.Empty;
	/// <summary>
	/// Per-row hook called by getXmlNade. The base does nothing, so overrides may call it or skip
	/// it.
	/// </summary>
	virtual protected void dataToMyClass(XmlNode childxml)
	{
	}
}
/// <summary>
/// Battle object row read from a ROW node; absent tags leave 0 or null, and a non-numeric id, type,
/// data1 or data2 throws FormatException.
/// </summary>
public class BattleobjectData
{
	//旧接口，已废弃
	private XmlNode _xml = null;
	private int _id;
	private string _name;
	private string _description;
	private string _model;
	private int _type;
	private int _data1;
	private int _data2;
	
	public BattleobjectData(XmlNode vXml = null)
	{ 
		if (vXml == null) return;
		_xml = vXml;
		if (_xml.SelectSingleNode("id") != null) _id = int.Parse(_xml.SelectSingleNode("id").InnerText); 
		if (_xml.SelectSingleNode("name") != null) _name = _xml.SelectSingleNode("name").InnerText; 
		if (_xml.SelectSingleNode("description") != null) _description = _xml.SelectSingleNode("description").InnerText; 
		if (_xml.SelectSingleNode("model") != null) _model = _xml.SelectSingleNode("model").InnerText; 
		if (_xml.SelectSingleNode("type") != null) _type = int.Parse(_xml.SelectSingleNode("type").InnerText); 
		if (_xml.SelectSingleNode("data1") != null) _data1 = int.Parse(_xml.SelectSingleNode("data1").InnerText); 
		if (_xml.SelectSingleNode("data2") != null) _data2 = int.Parse(_xml.SelectSingleNode("data2").InnerText); 
	}
	
	public int id { get { return _id; } }
	public string name { get { return _name; } }
	public string Description { get { return _description; } }
	public string Model { get { return _model; } }
	public int Type { get { return _type; } }
	public int Data1 { get { return _data1; } }
	public int Data2 { get { return _data2; } }
}
/// <summary>
/// Battle objects keyed by id, filled only through dataToMyClass; duplicate ids keep the last row.
/// </summary>
public class BattleobjectXToData : DataBasicXml
{
    //旧接口，已废弃
	private Dictionary<int, BattleobjectData> _list;
	public BattleobjectXToData()
	{
		_list = new Dictionary<int, BattleobjectData>();
        GetXmlFromPath("battleobject");
    }
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		BattleobjectData vdata = new BattleobjectData(childxml);
		_list[vdata.id] = vdata;
	}
	
	public BattleobjectData getDataById(int vId)
	{
		if (_list.ContainsKey(vId)) {
			return _list[vId];
		}
		return null;
	}
}
public class BiomonsterXToData : DataBasicXml
{
	private Dictionary<int, Biomonster> _list;

	public BiomonsterXToData()
	{
		_list = new Dictionary<int, Biomonster>();
		GetXmlFromPath("biomonster");
		LoadXmlDataToDic<Biomonster>(XmlsManager.Xml.biomonster, OnParseElement);
	}

	public Dictionary<int, Biomonster> list{get{ return _list;}}

	/// <summary>
	/// Add throws ArgumentException when two records share an id.
	/// </summary>
	protected override void OnParseElement(ScriptableBase elem)
	{
		Biomonster pData = elem as Biomonster;
		_list.Add(pData.id, pData);
	}
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Biomonster pData = new Biomonster ();
		pData.Parse(childxml);
		_list [pData.id] = pData;
	}
	
	public Biomonster getDataById(int vId)
	{
		if (_list.ContainsKey(vId)) {
			return _list[vId];
		}
		return null;
	}
}
/// <summary>
/// Market rows kept in load order in a list, so duplicates stay and lookups scan.
/// </summary>
public class MarketXToData : DataBasicXml
{
	private List<Market> _list;

	public MarketXToData()
    {
		_list = new List<Market>();
		GetXmlFromPath("market");
		LoadXmlDataToDic<Market>(XmlsManager.Xml.market, OnParseElement);
    }

	public List<Market> list { get { return _list; } }

	protected override void OnParseElement(ScriptableBase elem)
	{
		Market pData = elem as Market;
		_list.Add(pData);
	}
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Market pData = new Market();
		pData.Parse (childxml);
		_list.Add (pData);
	}
	/// <summary>
	/// Scans from the end, so when several rows share an id the one added last is returned.
	/// </summary>
	public Market GetDataById(int vId)
	{
		Market tem = null;
		for (int i=_list.Count-1; i>-1; i--) {
			tem = _list [i];
			if(tem.id == vId)
			{
				return tem;
			}
		}
		return null;
	}
}
/// <summary>
/// Keeps map rows twice: in load order in a list and by id in a dictionary.
/// </summary>
public class AimapToXData : DataBasicXml
{
	//旧接口，已废弃
	private List<Aimap> _list;
	private Dictionary<int , Aimap> _dicList;
	public AimapToXData()
	{
		_list = new List<Aimap> ();
		_dicList = new Dictionary<int , Aimap> ();
		GetXmlFromPath("aimap");
		LoadXmlDataToDic<Aimap>(XmlsManager.Xml.aimap, OnParseElement);
	}
	/// <summary>
	/// The row goes into the list before the dictionary, so on a duplicate id it is already listed
	/// when Add throws ArgumentException.
	/// </summary>
	protected override void OnParseElement(ScriptableBase elem)
	{
		Aimap pData = elem as Aimap;
		_list.Add(pData);
		_dicList.Add(pData.id, pData);
	}
	/// <summary>
	/// Here the list gets every row, duplicates included, while the dictionary keeps only the last
	/// row per id.
	/// </summary>
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Aimap pData = new Aimap();
		pData.Parse (childxml);
		_list.Add (pData);
		_dicList [pData.id] = pData;
	}
	public List<Aimap>GetList()
	{
		return _list;
	}
	public Aimap getDataById(int vId)
	{
		if (_dicList.ContainsKey(vId)) {
			return _dicList[vId];
		}
		return null;
	}

	/// <summary>
	/// Returns the first value with a matching mapid in the dictionary's enumeration order, which
	/// Dictionary does not specify.
	/// </summary>
	public Aimap getDataByMapId(int mapId) {
		foreach (Aimap aimap in _dicList.Values) {
			if (aimap.mapid == mapId) {
				return aimap;
			}
		}
		return null;
	}
}
public class NpcnameToXData : DataBasicXml
{
	//旧接口，已废弃
	private List<Npcname> _list;
	private Dictionary<int , Npcname> _dicList;
	/// <summary>
	/// Maps each type to the names of its rows in load order; repeated names are kept.
	/// </summary>
	private Dictionary<int , List<string>> _typeList;
	public NpcnameToXData()
	{
		_list = new List<Npcname> ();
		_dicList = new Dictionary<int , Npcname> ();
		_typeList = new Dictionary<int , List<string>> ();
		GetXmlFromPath("npcname");
		LoadXmlDataToDic<Npcname>(XmlsManager.Xml.npcname, OnParseElement);
	}
	protected override void OnParseElement(ScriptableBase elem)
	{
		Npcname pData = elem as Npcname;
		if (!_typeList.ContainsKey(pData.type))
		    _typeList[pData.type] = new List<string>();
		_typeList[pData.type].Add(pData.name);
		// The name is already in its type group when a duplicate id makes Add throw
		// ArgumentException.
		_dicList.Add(pData.id, pData);
	}
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Npcname pData = new Npcname();
		pData.Parse (childxml);
		if (!_typeList.ContainsKey(pData.type))
		    _typeList[pData.type] = new List<string>();
		_typeList[pData.type].Add(pData.name);
		_dicList[pData.id] = pData;
    }
    /// <summary>
    /// Returns the stored list itself, so a caller that changes it changes the loader's data; null
    /// for an unknown type.
    /// </summary>
    public List<string> GetNmesByType(int type)
    {
        if (_typeList.ContainsKey(type))
            return _typeList[type];

        return null;
    }
	public Npcname getDataById(int vId)
	{
		if (_dicList.ContainsKey(vId)) {
			return _dicList[vId];
		}
		return null;
	}

}

/// <summary>
/// Box rows keyed by uid.
/// </summary>
public class BoxXToData : DataBasicXml
{
	private Dictionary<int,Box> _list;
	public BoxXToData()
	{
		_list = new Dictionary<int,Box>();
        GetXmlFromPath("box");
		LoadXmlDataToDic<Box>(XmlsManager.Xml.box, OnParseElement);
	}

	public Dictionary<int,Box> list { get { return _list; } }

	protected override void OnParseElement(ScriptableBase elem)
	{
		Box pData = elem as Box;
		// Add throws ArgumentException on a repeated uid.
		_list.Add(pData.uid, pData);
	}
	
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Box vdata = new Box();
		vdata.Parse (childxml);
		_list[vdata.uid] = vdata;
	}
	
	public Box getDataById(int vId)
	{
		if (_list.ContainsKey(vId))
		{
			return _list[vId];
		}
		return null;
	}

	/// <summary>
	/// Builds a new list on every call, empty when nothing matches and never null; its order
	/// follows the dictionary's enumeration.
	/// </summary>
	public List<Box> getDataBybagId(int vId)
	{
		List<Box> list = new List<Box>();
		foreach (Box box in _list.Values)
		{
			if(box.bagid == vId)
			{
				list.Add(box);
			}
		}
		return list;
	}

}
/// <summary>
/// Bullet row read from a ROW node; absent tags leave 0 or null, and non-numeric number tags throw
/// FormatException.
/// </summary>
public class BulletData
{
	//旧接口，已废弃
	private XmlNode _xml = null;
	private int _id;
	private string _name;
    private string _picid;
	private int _damage;
	private int _speed;
	private int _range;
	private int _dollar;
	private int _diamonds;
	private int _effects;
	
	public BulletData(XmlNode vXml = null)
	{ 
		if (vXml == null) return;
		_xml = vXml;
		if (_xml.SelectSingleNode("id") != null) _id = int.Parse(_xml.SelectSingleNode("id").InnerText); 
		if (_xml.SelectSingleNode("name") != null) _name = _xml.SelectSingleNode("name").InnerText;
        if (_xml.SelectSingleNode("picid") != null) _picid = _xml.SelectSingleNode("picid").InnerText; 
		if (_xml.SelectSingleNode("damage") != null) _damage = int.Parse(_xml.SelectSingleNode("damage").InnerText); 
		if (_xml.SelectSingleNode("speed") != null) _speed = int.Parse(_xml.SelectSingleNode("speed").InnerText); 
		if (_xml.SelectSingleNode("range") != null) _range = int.Parse(_xml.SelectSingleNode("range").InnerText); 
		if (_xml.SelectSingleNode("dollar") != null) _dollar = int.Parse(_xml.SelectSingleNode("dollar").InnerText); 
		if (_xml.SelectSingleNode("diamonds") != null) _diamonds = int.Parse(_xml.SelectSingleNode("diamonds").InnerText); 
		if (_xml.SelectSingleNode("effects") != null) _effects = int.Parse(_xml.SelectSingleNode("effects").InnerText); 
	}
	
	public int id { get { return _id; } }
	public string name { get { return _name; } }
    public string picid { get { return _picid; } }
	public int speed { get { return _speed; } }
	public int damage { get { return _damage; } }
	public int range { get { return _range; } }
	public int dollar { get { return _dollar; } }
	public int diamonds { get { return _diamonds; } }
	public int effects { get { return _effects; } }
}
/// <summary>
/// Bullets keyed by id, filled only through dataToMyClass; a repeated id keeps the last row.
/// </summary>
public class BulletXToData : DataBasicXml
{
	//旧接口，已废弃
	private Dictionary<int,BulletData> _list;
	public BulletXToData()
	{
		_list = new Dictionary<int,BulletData>();
        GetXmlFromPath("bullet");
	}

	public Dictionary<int,BulletData> list { get { return _list; } }

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		BulletData vdata = new BulletData(childxml);
		_list[vdata.id] = vdata;
	}
	
	public BulletData getDataById(int vId)
	{
		if (_list.ContainsKey(vId))
		{
			return _list[vId];
		}
		return null;
	}
}
public class ChannelXtoData : DataBasicXml
{
	private List<Channel> _list;

	public ChannelXtoData()
    {
		_list = new List<Channel>();
		GetXmlFromPath("channel");
		LoadXmlDataToDic<Channel>(XmlsManager.Xml.channel, OnParseElement);
    }

	public List<Channel> list { get { return _list; } }

	protected override void OnParseElement(ScriptableBase elem)
	{
		Channel pData = elem as Channel;
		_list.Add(pData);
	}
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Channel pData = new Channel();
		pData.Parse (childxml);
		_list.Add (pData);
	}
	/// <summary>
	/// Scans from the start, so the first row with a matching id wins.
	/// </summary>
	public Channel GetChannelXDataById(int channelId)
	{
		Channel pData = null;
		for(int i = 0; i < _list.Count; i++)
		{
			pData = _list[i];
			if(pData.id == channelId)
			{
				return pData;
			}
		}
		return null;
	}
}

/// <summary>
/// Character rows keyed by id; the dictionary is protected so subclasses can reach it.
/// </summary>
public class CharacterXToData : DataBasicXml
{
	protected Dictionary<int,Character> _dic;
	public CharacterXToData()
    {
		_dic = new Dictionary<int,Character>();
		GetXmlFromPath("character");
		LoadXmlDataToDic<Character>(XmlsManager.Xml.character, OnParseElement);
	}

	public Dictionary<int,Character> lst{get{ return _dic;}}
	
	/// <summary>
	/// Indexer assignment: a repeated id from the XmlsManager records replaces the earlier entry.
	/// </summary>
	protected override void OnParseElement(ScriptableBase elem)
	{
		Character pData = elem as Character;
		_dic[pData.id] = pData;
	}
	
	/// <summary>
	/// Unlike the records route, Add here throws ArgumentException on a repeated id.
	/// </summary>
	protected override void dataToMyClass(XmlNode childxml)
	{
		Character obj = new Character();
		obj.Parse (childxml);
		this._dic.Add (obj.id, obj);
	}

	public Character GetCharacterDataById(int baseID)
	{
		if (_dic.ContainsKey (baseID))
		{
			return _dic [baseID];
		}
		return null;
	}
}

public class ConfigDataToData : DataBasicXml
{	
	//旧接口，已废弃
	private List<Configdata> _list;

	public ConfigDataToData()
	{
		_list = new List<Configdata>();
        GetXmlFromPath("configdata");
	}

	public List<Configdata> list { get { return _list; } }

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Configdata obj = new Configdata(childxml);
		_list.Add(obj);
	}

}
/// <summary>
/// Resource type and name pair, set from a node at construction or later through Parse.
/// </summary>
public class Configdata
{	
	//旧接口，已废弃
	private XmlNode _xml = null;
	private int _resType;
	private string _resName;
	
	public Configdata(XmlNode vXml = null)
	{ 
		if (vXml == null) return;
		_xml = vXml;
		if (_xml.SelectSingleNode("resType") != null) _resType = int.Parse(_xml.SelectSingleNode("resType").InnerText); 
		if (_xml.SelectSingleNode("resName") != null) _resName = _xml.SelectSingleNode("resName").InnerText;
	}

	public int resType { get { return _resType; } }
	public string resName { get { return _resName; } }
	
	/// <summary>
	/// Unlike the constructor it has no null check, so a null node throws NullReferenceException;
	/// absent tags leave the previous values.
	/// </summary>
	public void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("resType") != null) _resType = int.Parse(node.SelectSingleNode("resType").InnerText); 
		if (node.SelectSingleNode("resName") != null) _resName = node.SelectSingleNode("resName").InnerText;
	}
	public void Clear()
	{
	}
	public void Copy()
	{
	}
}


/// <summary>
/// Layout of one customizable UI element: anchor, name, transform values and the child widgets it
/// contains.
/// </summary>
[Serializable]

public class CustomUIData : ScriptableBase
{
	//旧接口，已废弃
	public string name;
	public Vector3 position;
	public Vector3 scale;
	public Vector3 colliderSize;
	public List<CustomUIChildData> children;
	public int customAble;
	public UIFight.Anchor anchor;
	
	/// <summary>
	/// A call with no argument binds here, because C# prefers this constructor over one that needs
	/// its optional parameter filled in.
	/// </summary>
	public CustomUIData(){}
	
	public CustomUIData(XmlNode vXml = null)
	{
		Parse(vXml);
	}
	public override void Parse(XmlNode node)
	{
		if(node == null) return;

				XmlNode innnode=node;
		// Right stays the anchor only when there is no name tag.
		anchor = UIFight.Anchor.Right;
		if (innnode.SelectSingleNode("name") != null) 
		{ 
			name = innnode.SelectSingleNode("name").InnerText;
			Debug.Log("Parse >>"+name);
			// The first character of name encodes the anchor as a number and the rest is the name:
			// "2Joystick" gives anchor (UIFight.Anchor)2 and name "Joystick". An empty name throws
			// ArgumentOutOfRangeException, and a non-digit first character throws FormatException.
			anchor = (UIFight.Anchor)(int.Parse(name.Substring(0,1))); 
			name = name.Substring(1);
		}
		if (innnode.SelectSingleNode("position") != null) 
		{
			string posStr = innnode.SelectSingleNode("position").InnerText;
			string[] posStrs = posStr.Split(',');
			// Needs three comma-separated numbers, e.g. "10,-5,0" gives (10,-5,0); fewer parts
			// throw IndexOutOfRangeException. Without the tag, position keeps its earlier value.
			position = new Vector3(float.Parse(posStrs[0]),float.Parse(posStrs[1]),float.Parse(posStrs[2]));
		}
		
		//自动添加 scale
		scale = Vector3.one;
		if (innnode.SelectSingleNode("scale") != null) 
		{
			string scaleStr = innnode.SelectSingleNode("scale").InnerText;
			string[] scaleStrs = scaleStr.Split(',');
			scale = new Vector3(float.Parse(scaleStrs[0]),float.Parse(scaleStrs[1]),float.Parse(scaleStrs[2]));
		}
		if (innnode.SelectSingleNode("collidersize") != null) 
		{
			string sizeStr = innnode.SelectSingleNode("collidersize").InnerText;
			string[] sizeStrs = sizeStr.Split(',');
			// Two integers for width and height with z fixed at 1, e.g. "120,80" gives (120,80,1);
			// a decimal part makes int.Parse throw.
			colliderSize = new Vector3(int.Parse(sizeStrs[0]),int.Parse(sizeStrs[1]),1);
		}
		if (innnode.SelectSingleNode("customable") != null) customAble = int.Parse(innnode.SelectSingleNode("customable").InnerText);
		// Children are rebuilt on every Parse rather than appended to.
		children = new List<CustomUIChildData>();
		XmlNode childrenNode = innnode.SelectSingleNode("children");
		// The children tag is required: without it the node is null and the foreach throws
		// NullReferenceException. Only elements named child are read.
		foreach (XmlNode childNode in childrenNode)
		{
			if (childNode.Name=="child")
			{
				CustomUIChildData child=new CustomUIChildData(childNode);
				children.Add(child);
			}
	
		}
		
				base.Parse(node);
	}
	public override string ToString()
	{
		return string.Format("[ CustomUIData name={0}, anchor={1}, position={2}]", name, anchor, position);
	}
	
}
/// <summary>
/// One widget inside a custom UI element; fields that are not read keep the defaults declared
/// below.
/// </summary>
[Serializable]
public class CustomUIChildData
{
	public int type;
	public string value;
	public Vector2 size;
	public int depth;
	public int sliced;
	public Vector3 position = Vector3.zero;
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
	public UIWidget.Pivot pivot = UIWidget.Pivot.Center;
	
	/// <summary>
	/// The node must not be null. Position and scale are reset when their tags are missing, while
	/// size, depth, sliced, color and pivot keep their defaults.
	/// </summary>
	public CustomUIChildData(XmlNode vXml)
	{
		if (vXml.SelectSingleNode("type") != null) type = int.Parse(vXml.SelectSingleNode("type").InnerText); 
		if (vXml.SelectSingleNode("value") != null) value = vXml.SelectSingleNode("value").InnerText;
		if (vXml.SelectSingleNode("size") != null)
		{
			string sizeStr =vXml.SelectSingleNode("size").InnerText;
			string[] posStrs = sizeStr.Split(',');
			size = new Vector2(int.Parse(posStrs[0]),int.Parse(posStrs[1]));
		}
		if (vXml.SelectSingleNode("depth") != null) depth = int.Parse(vXml.SelectSingleNode("depth").InnerText); 
		if (vXml.SelectSingleNode("position") != null) 
		{
			string posStr = vXml.SelectSingleNode("position").InnerText;
			string[] posStrs = posStr.Split(',');
			position = new Vector3(float.Parse(posStrs[0]),float.Parse(posStrs[1]),float.Parse(posStrs[2]));
		}
		else
		{
			position = Vector3.zero;
		}

		if (vXml.SelectSingleNode("sliced") != null) sliced = int.Parse(vXml.SelectSingleNode("sliced").InnerText);
		if (vXml.SelectSingleNode("scale") != null) 
		{
			string scaleStr = vXml.SelectSingleNode("scale").InnerText;
			string[] scaleStrs = scaleStr.Split(',');
			scale = new Vector3(float.Parse(scaleStrs[0]),float.Parse(scaleStrs[1]),float.Parse(scaleStrs[2]));
		}
		else
		{
			scale = Vector3.one;
		}

		if (vXml.SelectSingleNode("color") != null)
		{
			string colorStr = vXml.SelectSingleNode("color").InnerText;
			string[] colorStrs = colorStr.Split(',');
			// Needs four components in R,G,B,A order, e.g. "1,0.5,0,1".
			color = new Color(float.Parse(colorStrs[0]),float.Parse(colorStrs[1]),float.Parse(colorStrs[2]),float.Parse(colorStrs[3]));
		}
		// The integer is cast to UIWidget.Pivot without a range check.
		if (vXml.SelectSingleNode("pivot") != null) pivot = (UIWidget.Pivot)(int.Parse(vXml.SelectSingleNode("pivot").InnerText)); 	
	}
}
/// <summary>
/// Custom UI elements keyed by name after the anchor digit is removed, with the count kept in _num.
/// </summary>
public class CustomUIXToData : DataBasicXml
{
	private Dictionary<string, CustomUIData> _list;
	private int _num;
	public CustomUIXToData()
	{
		_list = new Dictionary<string, CustomUIData>();
		GetXmlFromPath("customUIDefault");
		SelfParLoadXmlDataToDic();
	}

	public Dictionary<string, CustomUIData> List { get { return _list; } }
	public int Num{get{ return _num;}}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		CustomUIData obj = new CustomUIData(childxml);
		
		// Add throws ArgumentException for a repeated name and ArgumentNullException when the row
		// had no name tag; _num is refreshed after each row.
		_list.Add(obj.name, obj);
		_num = _list.Count;
		
	}
	/// <summary>
	/// Stores the CustomUIData objects from XmlsManager as they are, without creating or parsing
	/// new ones, so the dictionary and that array share the same instances. Duplicate names throw
	/// ArgumentException.
	/// </summary>
	private void SelfParLoadXmlDataToDic()
	{ 
		CustomUIData[] Data =XmlsManager.Xml.customUIData;
		int length = Data.Length;
		for(int i = 0; i < length; i++)
		{
			_list.Add(Data[i].name,Data[i]);
		}
		_num = _list.Count;
	}

}

/// <summary>
/// Dan rows keyed by level.
/// </summary>
public class DanXToData : DataBasicXml
{
	private Dictionary<int, Dan> _list;
	
	public DanXToData()
	{
		_list = new Dictionary<int, Dan>();
		GetXmlFromPath("dan");

		LoadXmlDataToDic<Dan>(XmlsManager.Xml.dan, OnParseElement);
	}
	
	public Dictionary<int, Dan> list { get { return _list; } }
	
	protected override void OnParseElement(ScriptableBase elem)
	{
		Dan pData = elem as Dan;
		// Add throws ArgumentException on a repeated level.
		_list.Add(pData.level, pData);
	}
	
	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		Dan pData = new Dan();
		pData.Parse(childxml);
		_list[pData.level] = pData;
	}
	
	public Dan GetDataById(int vId)
	{
		if (_list.ContainsKey(vId))
		{
			return _list[vId];
		}
		return null;
	}

	/// <summary>
	/// Each Dan covers the half-open range from needscoremin up to but not including needscoremax:
	/// with min 100 and max 200, score 199 matches and 200 does not. If ranges overlap, the first
	/// in enumeration order wins; null when no range holds the score.
	/// </summary>
	public Dan GetDataByScore(int score)
	{
		foreach(KeyValuePair<int, Dan> kv in _list)
		{
			if(score >= kv.Value.needscoremin && score < kv.Value.needscoremax)
			{
				return kv.Value;
			}
		}

		return null;
	}
}
