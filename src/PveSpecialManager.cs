/*
 * Loads game configuration tables from XML into in-memory lookups. Each loader derives from
 * DataBasicXml, names its table through GetXmlFromPath, and fills its own dictionary or list from
 * one or both of two callbacks. OnParseElement is handed to LoadXmlDataToDic and receives an
 * already built ScriptableBase row, while dataToMyClass receives a raw XmlNode that is parsed
 * here. A few row types (exchange, fragment, bio level, bio material, luck range) are parsed by
 * hand from child element text. Every constructor creates its collection before calling the load
 * methods, since the callbacks write into it, and the getters then answer lookups by id, key,
 * score, level or map mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

//排位段位的升级规则
public class TeamdanXToData : DataBasicXml
{

    /// <summary>
    /// Keyed by Dan.level. The two fill paths differ on repeats: OnParseElement uses Add, which
    /// throws ArgumentException on a level already present, while dataToMyClass assigns through the
    /// indexer, so a later row with the same level replaces the earlier one.
    /// </summary>
    private Dictionary<int, Dan> _list;
    public TeamdanXToData()
    {
        _list = new Dictionary<int, Dan>();
        GetXmlFromPath("teamdan");
        LoadXmlDataToDic<Dan>(XmlsManager.Xml.teamdan, OnParseElement);
    
    }
    //******获取teamdan.xml对应的数据list都是从这里获取*******//
    public Dictionary<int, Dan> list
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        // elem must be a Dan: the as-cast gives null for any other type, and the dereference on
        // the next line then throws.
        Dan vData = elem as Dan;
        _list.Add(vData.level, vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Dan element = new Dan();
        element.Parse(childxml);
        _list[element.level] = element;
    }

    //根据id获取数据
    public Dan GetDataById(int vId)
    {
        // Returns null rather than throwing when no row has this level, so callers must check the
        // result.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        else
        {
            return null;
        }
    }

    //根据分数获取数据
    public Dan GetDataByScore(int score)
    {
        // Scans every row for the first whose half-open range [needscoremin, needscoremax)
        // contains score; with a row of 0..1000, score 999 matches and 1000 does not. Returns null
        // when no range covers the score. Dictionary enumeration order is not guaranteed, so the
        // result is only well defined when ranges do not overlap.
        var isDone = _list.GetEnumerator();
        while (isDone.MoveNext())
        {
            if (score >= isDone.Current.Value.needscoremin && score < isDone.Current.Value.needscoremax)
            {
                return isDone.Current.Value;
            }
        }
        return null;
    }

    //根据分数获取对应排位段位的名字
    public string getDataTitle(int Score)
    {
        // Uses the same half-open range test as GetDataByScore, but null rows are skipped and an
        // unmatched score yields string.Empty instead of null.
        Dan data = null;
        foreach (KeyValuePair<int, Dan> item in _list)
        {
            data = item.Value;
            if (data != null)
            {
                if (Score >= data.needscoremin && Score < data.needscoremax)
                {
                    return data.danname;
                }
            }
        }
        return string.Empty;
    }

    //根据分数获取对应排位段位的图片名字
    public string getDataPic(int Score)
    {
        // Matches the score the same way as getDataTitle and returns the row's danpic with
        // "_small" appended, so danpic "gold" gives "gold_small". An unmatched score gives
        // string.Empty, not a bare "_small".
        Dan data = null;
        string str = string.Empty;
        foreach (KeyValuePair<int, Dan> item in _list)
        {
            data = item.Value;
            if (data != null)
            {
                if (Score >= data.needscoremin && Score < data.needscoremax)
                {
                    str = data.danpic + "_small";
                    return str;
                }
            }
        }

        return string.Empty;
    }
}

/// <summary>
/// Keeps diamondchange rows as a plain list in load order with no key, so repeated or id-less rows
/// are all kept and lookups are left to callers.
/// </summary>
public class DiamondchangeXToData : DataBasicXml
{

    private List<Diamondchange> _list;
    public DiamondchangeXToData()
    {
        _list = new List<Diamondchange>();
        GetXmlFromPath("diamondchange");
        LoadXmlDataToDic<Diamondchange>(XmlsManager.Xml.diamondchange, OnParseElement);
    }

    //******获取diamondchange.xml对应的数据list都是从这里获取*******//
    public List<Diamondchange> list
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Diamondchange vData = elem as Diamondchange;
        _list.Add(vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Diamondchange element = new Diamondchange();
        element.Parse(childxml);
        _list.Add(element);
    }
}

/// <summary>
/// Row of the exchange table, parsed directly from an XmlNode instead of through ScriptableBase.
/// </summary>
public class ExChangeData
{
    //xml结点对象
    private XmlNode _xml;

    //ExChange对应的属性
    private int _id;
    private string _des;
    private int _gold;
    private int _diamond;

    /// <summary>
    /// With no node, the object keeps its defaults of 0 and null. Each child element is optional
    /// and a missing one leaves its default, but numeric text that is present and not an integer
    /// makes int.Parse throw FormatException and aborts the row.
    /// </summary>
    public ExChangeData(XmlNode vXml = null)
    {
        if (null == vXml) return;

        _xml = vXml;
        if (null != _xml.SelectSingleNode("id"))
        {
            _id = int.Parse(_xml.SelectSingleNode("id").InnerText);
        }
        if (null != _xml.SelectSingleNode("des"))
        {
            _des = _xml.SelectSingleNode("des").InnerText;
        }
        if (null != _xml.SelectSingleNode("gold"))
        {
            _gold = int.Parse(_xml.SelectSingleNode("gold").InnerText);
        }
        if (null != _xml.SelectSingleNode("diamond"))
        {
            _diamond = int.Parse(_xml.SelectSingleNode("diamond").InnerText);
        }
    }

    public int Id
    {
        get { return _id; }

    }
    public string Des
    {
        get { return _des; }

    }
    public int Gold
    {
        get { return _gold; }
    }

    public int Diamond
    {
        get { return _diamond; }

    }
}

/// <summary>
/// Loads exchange rows keyed by Id. Only dataToMyClass fills the dictionary here, since the
/// constructor does not call LoadXmlDataToDic and this class has no OnParseElement override.
/// </summary>
public class ExChangeXToData : DataBasicXml
{

    private Dictionary<int, ExChangeData> _list;
    public ExChangeXToData()
    {
        _list = new Dictionary<int, ExChangeData>();
        GetXmlFromPath("exchange");
    }

    //******获取exchange.xml对应的数据list都是从这里获取*******//
    public Dictionary<int, ExChangeData> ExchangeDataDict
    {
        get
        {
            return _list;
        }
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        ExChangeData element = new ExChangeData(childxml);
        // Add throws on a repeated Id. A row with no id element gets Id 0, so two such rows also
        // collide.
        _list.Add(element.Id, element);
    }


}

/// <summary>
/// Orders exchange items by ExChangeDiamondData.sort ascending, with null items first. Its
/// signature fits Comparison&lt;ExchangediamondItem&gt;.
/// </summary>
public class ExchanageComparison
{
    public ExchanageComparison()
    {

    }
    public int Compare(ExchangediamondItem x, ExchangediamondItem y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        if (y == null)
        {
            return 1;
        }

        // The sign of the difference sets the order: sort 3 against sort 5 gives -2, placing x
        // before y, and equal sorts give 0.
        int value = x.ExChangeDiamondData.sort - y.ExChangeDiamondData.sort;

        return value;
    }
}

/// <summary>
/// Pay rows keyed by Pay.id. Both fill paths use Add, so a repeated id throws ArgumentException.
/// </summary>
public class PayXToData : DataBasicXml
{

    private Dictionary<int, Pay> _list;
    public PayXToData()
    {
        _list = new Dictionary<int, Pay>();
        GetXmlFromPath("pay");
        LoadXmlDataToDic<Pay>(XmlsManager.Xml.pay, OnParseElement);
    }

    //******获取pay.xml对应的数据list都是从这里获取*******//
    public Dictionary<int, Pay> ExchangeDataDict
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pay vData = elem as Pay;
        _list.Add(vData.id, vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Pay element = new Pay();
        element.Parse(childxml);
        _list.Add(element.id, element);
    }
}

/// <summary>
/// Versionpic rows keyed by id. As with the pay table, both fill paths throw on a repeated id.
/// </summary>
public class VersionpicXToData : DataBasicXml
{

    private Dictionary<int, Versionpic> _list;
    public VersionpicXToData()
    {
        _list = new Dictionary<int, Versionpic>();
        GetXmlFromPath("versionpic");
        LoadXmlDataToDic<Versionpic>(XmlsManager.Xml.versionpic, OnParseElement);
    }

    //******获取versionpic.xml对应的数据list都是从这里获取*******//
    public Dictionary<int, Versionpic> List
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Versionpic vData = elem as Versionpic;
        _list.Add(vData.id, vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Versionpic element = new Versionpic();
        element.Parse(childxml);
        _list.Add(element.id, element);
    }
}

/// <summary>
/// Fragment row parsed by hand from an XmlNode. Every field defaults to 0 or null when the node or
/// its child element is missing, and non-integer numeric text throws FormatException.
/// </summary>
public class FragmentData
{
    //xml结点对象
    private XmlNode _xml;

    //Fragment对应的属性
    private int _id;
    private string _name;
    private string _picid;
    private int _quality;
    private string _description;
    private int _value;
    private int _type;
    private int _price;
    private int _weaponsid;
    private int _productclass;
    private int _productSubClass;
    private int _weaponsoft;
    private int _num;
    private int _parts;
    private int _itemnum;


    public FragmentData(XmlNode vXml = null)
    {
        if (null == vXml) return;

        _xml = vXml;
        if (null != _xml.SelectSingleNode("id"))
        {
            _id = int.Parse(_xml.SelectSingleNode("id").InnerText);
        }
        if (null != _xml.SelectSingleNode("name"))
        {
            _name = _xml.SelectSingleNode("name").InnerText;
        }
        if (null != _xml.SelectSingleNode("picid"))
        {
            _picid = _xml.SelectSingleNode("picid").InnerText;
        }
        if (null != _xml.SelectSingleNode("quality"))
        {
            _quality = int.Parse(_xml.SelectSingleNode("quality").InnerText);
        }
        if (null != _xml.SelectSingleNode("description"))
        {
            _description = _xml.SelectSingleNode("description").InnerText;
        }
        if (null != _xml.SelectSingleNode("value"))
        {
            _value = int.Parse(_xml.SelectSingleNode("value").InnerText);
        }
        // The XML element is named "class", but its value lands in _type and is exposed as type.
        if (null != _xml.SelectSingleNode("class"))
        {
            _type = int.Parse(_xml.SelectSingleNode("class").InnerText);
        }
        if (null != _xml.SelectSingleNode("price"))
        {
            _price = int.Parse(_xml.SelectSingleNode("price").InnerText);
        }
        if (null != _xml.SelectSingleNode("weaponsid"))
        {
            _weaponsid = int.Parse(_xml.SelectSingleNode("weaponsid").InnerText);
        }
        if (null != _xml.SelectSingleNode("productclass"))
        {
            _productclass = int.Parse(_xml.SelectSingleNode("productclass").InnerText);
        }
        if (null != _xml.SelectSingleNode("productsubclass"))
        {
            _productSubClass = int.Parse(_xml.SelectSingleNode("productsubclass").InnerText);
        }
        if (null != _xml.SelectSingleNode("weaponsoft"))
        {
            _weaponsoft = int.Parse(_xml.SelectSingleNode("weaponsoft").InnerText);
        }
        // The quantity is read from an element spelled "mun". A row that uses "num" instead leaves
        // num at 0.
        if (null != _xml.SelectSingleNode("mun"))
        {
            _num = int.Parse(_xml.SelectSingleNode("mun").InnerText);
        }
        if (null != _xml.SelectSingleNode("parts"))
        {
            _parts = int.Parse(_xml.SelectSingleNode("parts").InnerText);
        }
        if (null != _xml.SelectSingleNode("itemnum"))
        {
            _itemnum = int.Parse(_xml.SelectSingleNode("itemnum").InnerText);
        }
    }

    public int id
    {
        get { return _id; }
    }
    public string name
    {
        get { return _name; }
    }
    public string picid
    {
        get { return _picid; }
    }
    public int quality
    {
        get { return _quality; }
    }
    public string description
    {
        get { return _description; }
    }
    public int value
    {
        get { return _value; }
    }
    public int type
    {
        get { return _type; }
    }
    public int price
    {
        get { return _price; }
    }
    public int weaponsid
    {
        get { return _weaponsid; }
    }
    public int productclass
    {
        get { return _productclass; }
    }
    public int productsubclass
    {
        get { return _productSubClass; }
    }
    public int num
    {
        get { return _num; }
    }
    public int parts
    {
        get { return _parts; }
    }
    public int itemnum
    {
        get { return _itemnum; }
    }

    public int weaponsoft

    {
        get { return _weaponsoft; }
    }
}

/// <summary>
/// Fragment rows keyed by id and filled only through dataToMyClass. The indexer assignment means a
/// repeated id keeps the last row read.
/// </summary>
public class FragmentXToData : DataBasicXml
{
    private Dictionary<int, FragmentData> _list;
    public FragmentXToData()
    {
        _list = new Dictionary<int, FragmentData>();
        GetXmlFromPath("fragment");
    }

    //******获取FragmentXml.xml对应的数据list都是从这里获取*******//
    public Dictionary<int, FragmentData> list
    {
        get
        {
            return _list;
        }
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        FragmentData element = new FragmentData(childxml);
        _list[element.id] = element;
    }

    public FragmentData getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Converts a fragment row into a DataItemForDebeis and returns null for an unknown id. Some
    /// fields are renamed on the way: productclass becomes fragmentType, productsubclass becomes
    /// productType, parts becomes partsId and weaponsoft becomes baseItemData.equipSoft.
    /// </summary>
    public DataItemForDebeis getDataByXmlIdToDataFragmenItem(int vId)
    {
        FragmentData data = getDataById(vId);

        if (data == null)
        {
            return null;
        }

        DataItemForDebeis fd = new DataItemForDebeis();
        fd.id = data.id;
        fd.baseItemData.name = data.name;
        // picid is already a string. Calling ToString on it throws NullReferenceException when the
        // row had no picid element, so every fragment row converted here needs one.
        fd.baseItemData.imageURL = data.picid.ToString();
        fd.baseItemData.sarType = data.quality;
        fd.baseItemData.description = data.description;
        fd.baseItemData.baseVaule = data.value;
        fd.baseItemData.equipType = data.type;
        fd.weaponId = data.weaponsid;
        fd.fragmentType = data.productclass;
        fd.productType = data.productsubclass;
        fd.num = data.num;
        fd.partsId = data.parts;
        fd.itemNum = data.itemnum;
        fd.baseItemData.equipSoft = data.weaponsoft;

        return fd;
    }
}

public class GuideXToData : DataBasicXml
{

    /// <summary>
    /// Holds every guide step with a unique id. _guideDataList holds, in load order, only the steps
    /// whose startNode is not -1, and is used for lookup by start node.
    /// </summary>
    private Dictionary<int, GuideConfig> _guideDataDic;
    private List<GuideConfig> _guideDataList;
    public GuideXToData()
    {
        _guideDataDic = new Dictionary<int, GuideConfig>();
        _guideDataList = new List<GuideConfig>();
        GetXmlFromPath("GuideConfig");
        LoadXmlDataToDic<GuideConfig>(XmlsManager.Xml.GuideConfig, OnParseElement);
    }

    //******获取Xml对应的数据list都是从这里获取*******//
    public Dictionary<int, GuideConfig> guideDataDic
    {
        get
        {
            return _guideDataDic;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        GuideConfig vData = elem as GuideConfig;
        // A repeated id is only logged: the first row with that id is kept, and the later one is
        // left out of both collections.
        if (_guideDataDic.ContainsKey(vData.id))
        {
            Debug.Log("vData.id " + vData.id);

        }
        else
        {
            _guideDataDic.Add(vData.id, vData);
            //根据是否有startnode数据进行一次分类
            if (vData.startNode != -1) _guideDataList.Add(vData);
        }
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        GuideConfig vData = new GuideConfig();
        vData.Parse(childxml);
        // Applies the same duplicate rule and start-node split as OnParseElement to rows parsed
        // from a raw node.
        if (_guideDataDic.ContainsKey(vData.id))
        {
            Debug.Log("vData.id " + vData.id);
        }
        else
        {
            _guideDataDic.Add(vData.id, vData);
            //根据是否有startnode数据进行一次分类
            if (vData.startNode != -1) _guideDataList.Add(vData);
        }
    }

    //根据vId获取对应数据
    public GuideConfig GetGuideData(int vId)
    {
        // Returns null for an id that never loaded or was dropped as a repeat.
        if (_guideDataDic.ContainsKey(vId))
        {
            return _guideDataDic[vId];
        }
        else
        {
            return null;
        }
    }

    //根据startNode获取对应数据
    public GuideConfig GetGuideDataByStartNode(int startNode)
    {
        // Scans only the start-node list, so steps loaded with startNode -1 are never returned and
        // passing -1 always gives null. When several steps share a start node, the first one
        // loaded wins.
        GuideConfig ret = null;
        GuideConfig data = null;
        var length = _guideDataList.Count;
        for (int i = 0; i < length; i++)
        {
            data = _guideDataList[i];
            if (data.startNode == startNode)
            {
                ret = data;
                break;
            }
        }

        return ret;
    }
}

public class GuildIconXToData : DataBasicXml
{

    /// <summary>
    /// Tabard rows keyed by id. A repeated id makes Add throw in either fill path.
    /// </summary>
    private Dictionary<int, Tabard> _Dic;
    public GuildIconXToData()
    {
        _Dic = new Dictionary<int, Tabard>();
        GetXmlFromPath("tabard");
        LoadXmlDataToDic<Tabard>(XmlsManager.Xml.tabard, OnParseElement);
    }

    /// <summary>
    /// 获取数据
    /// </summary>
    public Dictionary<int, Tabard> Dic
    {
        get
        {
            return _Dic;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Tabard vData = elem as Tabard;
        _Dic.Add(vData.id, vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Tabard element = new Tabard();
        element.Parse(childxml);
        _Dic.Add(element.id, element);
    }

    public Tabard getDataById(int vId)
    {
        // Reads through the Dic property, which returns the same dictionary as _Dic.
        if (Dic.ContainsKey(vId))
        {
            return Dic[vId];
        }
        else
        {
            return null;
        }
    }
}

public class HeadportraitXToData : DataBasicXml
{

    /// <summary>
    /// Headportrait rows in load order with no index; lookups scan the list.
    /// </summary>
    private List<Headportrait> _list;
    public HeadportraitXToData()
    {
        _list = new List<Headportrait>();
        GetXmlFromPath("headportrait");
        LoadXmlDataToDic<Headportrait>(XmlsManager.Xml.headportrait, OnParseElement);
    }

    //******获取headportrait.xml对应的数据list都是从这里获取*******//
    public List<Headportrait> list
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Headportrait vData = elem as Headportrait;
        _list.Add(vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Headportrait element = new Headportrait();
        element.Parse(childxml);
        _list.Add(element);
    }

    public Headportrait GetDataById(int vId)
    {
        // Scans from the end toward index 0, so if two rows share an id, the one loaded later is
        // returned. Returns null when none matches.
        int i = _list.Count;
        Headportrait data = null;
        while (--i > -1)
        {
            data = _list[i];
            if (data.id == vId)
            {
                return data;
            }
        }
        return null;
    }
}

//玩家的经验等级
public class LevelupXToData : DataBasicXml
{

    /// <summary>
    /// Level rows in load order. The lookups give position a meaning: index 0 is level 1, and
    /// needexp is expected to rise along the list.
    /// </summary>
    private List<Levelup> _list;
    public LevelupXToData()
    {
        _list = new List<Levelup>();
        GetXmlFromPath("levelup");
        LoadXmlDataToDic<Levelup>(XmlsManager.Xml.levelup, OnParseElement);
    }

    //******获取levelup.xml对应的数据list都是从这里获取*******//
    public List<Levelup> list
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Levelup vData = elem as Levelup;
        _list.Add(vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Levelup element = new Levelup();
        element.Parse(childxml);
        _list.Add(element);
    }

    //获取对应等级的数据...
    public Levelup GetHonorLvDataByLevel(int level)
    {
        Levelup ret = null;

        // Level 0 is treated as level 1. Requires level >= 0 and a non-empty list: a negative
        // level or an empty list leads to a negative index and ArgumentOutOfRangeException.
        if (level == 0) level = 1;

        if (level <= _list.Count)
        {
            ret = list[level - 1];
        }

        // Levels at or past the end clamp to the last row. With 5 rows, level 3 gives index 2,
        // level 5 gives index 4 from both branches, and level 7 gives index 4.
        if (level >= _list.Count)
        {
            ret = _list[_list.Count - 1];
        }

        return ret;
    }

    public int JudgeLevelByExp(int exp)
    {
        Levelup data = null;
        Levelup nextData = null;
        // Assumes rows sorted by ascending needexp. An empty list skips the loop and returns 1.
        int length = _list.Count;
        for (int i = 0; i < length; i++)
        {
            data = _list[i];
            // The last row has no upper bound, so exp at or above its needexp returns -1. Reaching
            // this row with a smaller exp returns the last row's level. For example, with needexp
            // 10,100,300 and exp 5, no earlier range matches, so the result is the top level.
            if (i == length - 1)
            {
                if (exp >= data.needexp)
                {
                    return -1;
                }
                else
                {
                    return data.level;
                }
            }
            nextData = _list[i + 1];
            // The lower bound is inclusive and the upper exclusive, so exp exactly equal to a
            // row's needexp matches that row, e.g. with needexp 0,100,300 and exp 100 the result
            // is the second level.
            if (data.needexp <= exp && exp < nextData.needexp)
            {
                return data.level;
            }
        }

        return 1;
    }
}

/// <summary>
/// Bio level row parsed from an XmlNode. A missing level or exp element leaves 0.
/// </summary>
public class BiolevelData
{
    private XmlNode _xml;

    private int _level;
    private int _exp;

    public BiolevelData(XmlNode vXml = null)
    {
        if (null == vXml) return;
        _xml = vXml;
        if (null != _xml.SelectSingleNode("level"))
        {
            _level = int.Parse(_xml.SelectSingleNode("level").InnerText);
        }

        if (null != _xml.SelectSingleNode("exp"))
        {
            _exp = int.Parse(_xml.SelectSingleNode("exp").InnerText);
        }
    }

    public int level { get { return _level; } }
    public int exp { get { return _exp; } }


}

public class BiolevelXToData : DataBasicXml
{
    /// <summary>
    /// Bio level rows in load order, filled only through dataToMyClass.
    /// </summary>
    private List<BiolevelData> _list;

    public BiolevelXToData()
    {
        _list = new List<BiolevelData>();
        GetXmlFromPath("biolevel");
    }

    public List<BiolevelData> list
    {
        get
        {
            return _list;
        }
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        BiolevelData element = new BiolevelData(childxml);
        _list.Add(element);
    }

    /// <summary>
    /// Indexes the list directly by level, zero-based, unlike LevelupXToData, which subtracts one.
    /// With 10 rows, level 9 gives the last row and level 10 gives null. A negative level throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public BiolevelData GetBiolevelDataByLevel(int level)
    {
        BiolevelData ret = null;

        if (level < _list.Count)
        {
            ret = list[level];
        }

        return ret;
    }
}

/// <summary>
/// Bio material row. id, money and exp come from the XML. num and serverId are never read from it
/// and stay 0 until a caller sets them.
/// </summary>
public class BiomaterialData
{
    //xml结点对象
    private XmlNode _xml;

    private int _id;
    private int _money;
    private int _exp;

    private int _num;
    private int _serverId;

    public BiomaterialData(XmlNode vXml = null)
    {
        if (null == vXml) return;
        _xml = vXml;
        if (null != _xml.SelectSingleNode("id"))
        {
            _id = int.Parse(_xml.SelectSingleNode("id").InnerText);
        }
        if (null != _xml.SelectSingleNode("money"))
        {
            _money = int.Parse(_xml.SelectSingleNode("money").InnerText);
        }
        if (null != _xml.SelectSingleNode("exp"))
        {
            _exp = int.Parse(_xml.SelectSingleNode("exp").InnerText);
        }
    }

    public int id { get { return _id; } }
    public int money { get { return _money; } }
    public int exp { get { return _exp; } }

    public int num { get { return _num; } set { _num = value; } }
    public int serverId { get { return _serverId; } set { _serverId = value; } }
}

/// <summary>
/// Bio material rows in load order, filled only through dataToMyClass and looked up by scanning.
/// </summary>
public class BiomaterialXToData : DataBasicXml
{
    //******获取biomaterial.xml对应的数据list都是从这里获取*******//
    private List<BiomaterialData> _list;

    public BiomaterialXToData()
    {
        _list = new List<BiomaterialData>();
        GetXmlFromPath("biomaterial");
    }

    public List<BiomaterialData> list
    {
        get
        {
            return _list;
        }
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        BiomaterialData element = new BiomaterialData(childxml);
        _list.Add(element);
    }

    public BiomaterialData GetBiomaterialDataById(int id)
    {
        // Scans from the end, so for a repeated id the last-loaded row wins. Returns null when the
        // id is absent.
        int i = _list.Count;
        BiomaterialData data = null;
        while (--i > -1)
        {
            data = _list[i];
            if (data.id == id)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// Reuses the same scan and is true when any row has this id.
    /// </summary>
    public bool JudgeIsBiomaterial(int id)
    {
        bool isBiomaterial = false;
        if (GetBiomaterialDataById(id) != null)
        {
            isBiomaterial = true;
        }

        return isBiomaterial;
    }
}

public class BattleXToData : DataBasicXml
{

    /// <summary>
    /// Battle values keyed by string key. Both fill paths use Add, so a repeated key throws.
    /// </summary>
    private Dictionary<string, Battle> _lst;
    public BattleXToData()
    {
        _lst = new Dictionary<string, Battle>();
        GetXmlFromPath("battle");
        LoadXmlDataToDic<Battle>(XmlsManager.Xml.battle, OnParseElement);
    }

    //******获取battle.xml对应的数据list都是从这里获取*******//
    public Dictionary<string, Battle> lst
    {
        get
        {
            return _lst;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Battle vData = elem as Battle;
        _lst.Add(vData.key, vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        Battle element = new Battle();
        element.Parse(childxml);
        _lst.Add(element.key, element);
    }

    /// <summary>
    /// Returns 0 when the key is absent, which cannot be told apart from a stored value of 0.
    /// </summary>
    public int GetValByKey(string key)
    {
        int val = 0;
        if (_lst.ContainsKey(key))
        {
            val = _lst[key].val;
        }

        return val;
    }
}


public class LoadrewardXToData : DataBasicXml
{

    /// <summary>
    /// Keyed by Loadreward.order, not by an id, so the argument to getDataById is an order value.
    /// Repeats throw in both fill paths.
    /// </summary>
    private Dictionary<int, Loadreward> _list;
    public LoadrewardXToData()
    {
        _list = new Dictionary<int, Loadreward>();
        GetXmlFromPath("loadreward");
        LoadXmlDataToDic<Loadreward>(XmlsManager.Xml.loadreward, OnParseElement);
    }

    //******获取loadreward.xml对应的数据list都是从这里获取*******//
    public Dictionary<int, Loadreward> list
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Loadreward vData = elem as Loadreward;
        _list.Add(vData.order, vData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Loadreward element = new Loadreward();
        element.Parse(childxml);
        _list.Add(element.order, element);
    }

    public Loadreward getDataById(int vId)
    {
        // Returns null for an order value with no row.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        else
        {
            return null;
        }
    }
}

/// <summary>
/// Luck range row whose id is kept as text rather than parsed as a number, so reading it cannot
/// throw FormatException. Both fields have public setters.
/// </summary>
public class LuckRangeData
{
    //xml结点对象
    private XmlNode _xml;

    private string _id;
    private string _name;

    public LuckRangeData(XmlNode vXml = null)
    {
        if (null == vXml) return;
        _xml = vXml;
        if (null != _xml.SelectSingleNode("id"))
        {
            _id = (_xml.SelectSingleNode("id").InnerText);
        }
        if (null != _xml.SelectSingleNode("name"))
        {
            _name = _xml.SelectSingleNode("name").InnerText;
        }
    }

    public string id { get { return _id; } set { _id = value; } }
    public string name { get { return _name; } set { _name = value; } }
}

//随机事件的取值范围
public class LuckRangeXToData : DataBasicXml
{
    /// <summary>
    /// Luck range rows in load order, filled only through dataToMyClass.
    /// </summary>
    private List<LuckRangeData> _list;

    public LuckRangeXToData()
    {
        _list = new List<LuckRangeData>();
        GetXmlFromPath("");
    }

    public List<LuckRangeData> list
    {
        get
        {
            return _list;
        }
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        LuckRangeData element = new LuckRangeData(childxml);
        _list.Add(element);
    }
}

//地图...
public class XmlMapXToData : DataBasicXml
{
    /// <summary>
    /// Holds only maps whose open is not 0, in load order. The by-id, by-name, CheckHasMap and
    /// by-mode lookups search this list.
    /// </summary>
    private List<XmlMap> _list;

    /// <summary>
    /// Every parsed map, closed ones included. The scene-id and scene-name lookups search here.
    /// </summary>
    private List<XmlMap> _nList;

    /// <summary>
    /// Maps whose first ';'-separated modeTypes token is exactly "999", keyed by id, whether open
    /// or not.
    /// </summary>
    private Dictionary<int, XmlMap> PveMapList;

    public XmlMapXToData()
    {
        _list = new List<XmlMap>();
        _nList = new List<XmlMap>();
        PveMapList = new Dictionary<int, XmlMap>();
        GetXmlFromPath("xmlMap");
        LoadXmlDataToDic<XmlMap>(XmlsManager.Xml.xmlMap, OnParseElement);
    }

    //******获取xmlMap.xml对应的数据list都是从这里获取*******//
    public List<XmlMap> list
    {
        get
        {
            return _list;
        }
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        XmlMap vData = elem as XmlMap;
        // 将所有数据放到另一个List里
        _nList.Add(vData);

        // Only the first token counts, so "999;2" is registered and "2;999" is not. modeTypes must
        // not be null, and a repeated id among these maps makes Add throw.
        if (vData.modeTypes.Split(';')[0] == "999")
            PveMapList.Add(vData.id, vData);

        // The open check comes after the other two collections are filled. A closed map with open
        // 0 is therefore still reachable by scene id, by scene name and through getPveDataById.
        if (vData.open == 0)
        {
            return;
        }
        _list.Add(vData);
    }

    /// <summary>
    /// Fills the same three collections in the same order as OnParseElement, for rows parsed from a
    /// raw XmlNode.
    /// </summary>
    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        XmlMap element = new XmlMap();
        element.Parse(childxml);

        // 将所有数据放到另一个List里
        _nList.Add(element);

        if (element.modeTypes.Split(';')[0] == "999")
            PveMapList.Add(element.id, element);

        if (element.open == 0)
        {
            return;
        }
        _list.Add(element);
    }

    //根据id获取数据
    public XmlMap getDataById(string vId)
    {
        // Compares the id's decimal text to vId, so "7" matches id 7 but "07" does not. Only open
        // maps are searched, last loaded first.
        int i = _list.Count;
        XmlMap data = null;
        while (--i > -1)
        {
            data = _list[i];
            if (data.id.ToString() == vId)
            {
                return data;
            }
        }
        return null;
    }

    public XmlMap getPveDataById(int i)
    {
        // Returns null for ids not registered as "999" maps.
        if (PveMapList.ContainsKey(i))
        {
            return PveMapList[i];
        }

        return null;
    }

    //根据id(scenceId)获取数据
    public XmlMap getDataByScenceId(int id)
    {
        // Searches all maps, open or closed, from the end, so a repeated id returns the later map.
        int i = _nList.Count;
        XmlMap data = null;
        while (--i > -1)
        {
            data = _nList[i];
            if (data.id == id)
            {
                return data;
            }
        }
        return null;
    }

    //根据场景名scenceName获取数据
    public XmlMap getDataByScenceName(string vScenceName)
    {
        // Also searches closed maps, matching on ScenceName rather than name.
        int i = _nList.Count;
        XmlMap data = null;
        while (--i > -1)
        {
            data = _nList[i];
            if (data.ScenceName == vScenceName)
            {
                return data;
            }
        }
        return null;
    }

    //根据场景名称获取数据
    public XmlMap getDataByName(string vName)
    {
        // Matches on name, not ScenceName, and only among open maps.
        int i = _list.Count;
        XmlMap data = null;
        while (--i > -1)
        {
            data = _list[i];
            if (data.name == vName)
            {
                return data;
            }
        }
        return null;
    }

    //根据场景名查找地图是否存在
    public bool CheckHasMap(string vName)
    {
        // Compares vName against ScenceName among open maps only, so a closed map counts as
        // absent.
        XmlMap data = null;
        int i = _list.Count;
        while (--i > -1)
        {

            data = _list[i];
            if (data.ScenceName == vName)
            {
                return true;
            }
        }
        return false;
    }

    //根据模式获取对应的地图数据
    public List<XmlMap> GetMapListByMode(string modeStr)
    {
        int i = _list.Count;
        XmlMap data = null;
        string[] strArr = null;
        bool isIn = false;
        List<XmlMap> retList = new List<XmlMap>();
        // The mode string is first turned into an id through the modes table. A map qualifies when
        // any of its ';'-separated modeTypes tokens equals that id, as modeTypes "1;3;5" does for
        // id "3". The result keeps load order and is a new list on each call.
        string modeId = XmlsManager.Inst.modes.GetModeIdByModeStr(modeStr);
        for (int x = 0; x < i; x++)
        {
            data = _list[x];

            strArr = data.modeTypes.Split(';');

            isIn = false;

            for (int j = 0; j < strArr.Length; j++)
            {
                if (modeId == strArr[j])
                {
                    isIn = true;
                    break;
                }
            }

            if (isIn)
            {
                retList.Add(data);
            }
        }

        return retList;
    }

    /// <summary>
    /// Applies the same mode match as the single-argument overload, but a map must also list
    /// peopleNum in maxpeople.
    /// </summary>
    public List<XmlMap> GetMapListByMode(string modeStr, string peopleNum)
    {
        int i = _list.Count;
        XmlMap data = null;
        string[] strArr = null;
        bool isIn = false;
        List<XmlMap> retList = new List<XmlMap>();
        string modeId = XmlsManager.Inst.modes.GetModeIdByModeStr(modeStr);
        int j = 0;
        string peoples = string.Empty;
        for (; j < i; j++)
        {
            data = _list[j];

            strArr = data.modeTypes.Split(';');

            isIn = false;



            for (int k = 0; k < strArr.Length; k++)
            {
                if (modeId == strArr[k])
                {
                    // maxpeople is rejoined with commas and searched as a substring, so the test
                    // is textual. For example, maxpeople "8;16" gives "8,16", which contains
                    // peopleNum "16" but also "6" and "1".
                    peoples = string.Join(",", data.maxpeople.Split(';'));

                    if (peoples.IndexOf(peopleNum) != -1)
                    {
                        isIn = true;
                        break;
                    }
                }
            }

            if (isIn)
            {
                retList.Add(data);
            }

        }

        return retList;
    }
}
