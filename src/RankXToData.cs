/*
 * Loads rank tiers from XML into RankData records keyed by id. Each RankData reads its optional
 * child elements in its constructor: point becomes score, itemid and num become RewarditemId and
 * RewardItemTime, and kpoint becomes Kpoint. RankXToData's dataToMyClass builds one record per
 * node and stores it, replacing any earlier record with the same id.
 */
using System.Collections.Generic;
using System.Xml;

// 段位积分数据
public class RankData
{
    private XmlNode _xml;
    private int _id;
    private string _name;
    private string _pic;
    private int _score;
    private int _itemId;
    private int _itemNum;
    private int _Kpoint;

    /// <summary>
    /// A null node leaves all fields at 0 or null. Missing elements are skipped, but numeric
    /// elements that are present go through int.Parse, so empty or non-integer text throws
    /// FormatException.
    /// </summary>
    public RankData(XmlNode vXml = null)
    {
        if (vXml == null) return;
        _xml = vXml;

        if (_xml.SelectSingleNode("id") != null) _id = int.Parse(_xml.SelectSingleNode("id").InnerText);
        if (_xml.SelectSingleNode("name") != null) _name = _xml.SelectSingleNode("name").InnerText;
        if (_xml.SelectSingleNode("picture") != null) _pic = _xml.SelectSingleNode("picture").InnerText;
        if (_xml.SelectSingleNode("point") != null) _score = int.Parse(_xml.SelectSingleNode("point").InnerText);
        if (_xml.SelectSingleNode("itemid") != null) _itemId = int.Parse(_xml.SelectSingleNode("itemid").InnerText);
        if (_xml.SelectSingleNode("num") != null) _itemNum = int.Parse(_xml.SelectSingleNode("num").InnerText);
        if (_xml.SelectSingleNode("kpoint") != null) _Kpoint = int.Parse(_xml.SelectSingleNode("kpoint").InnerText);
    }

    public int id { get { return _id; } }
    public string name { get { return _name; } }
    public string pic { get { return _pic; } }
    public int score { get { return _score; } }
    public int RewarditemId { get { return _itemId; } }
    public int RewardItemTime { get { return _itemNum; } }
    public int Kpoint { get { return _Kpoint; } }
}

public class RankXToData : DataBasicXml
{
    private Dictionary<int, RankData> _list;

    public RankXToData()
    {
        _list = new Dictionary<int, RankData>();
        GetXmlFromPath("rankpoint");
    }

    public Dictionary<int, RankData> list { get { return _list; } }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        RankData temp = new RankData(childxml);
        // Uses the indexer, not Add, so a repeated id overwrites the earlier record. A node
        // without an id element lands under key 0.
        _list[temp.id] = temp;
    }

    public RankData getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
