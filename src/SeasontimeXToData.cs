/*
 * Holds season-time rows keyed by their qualifying value, so there is at most one row for each
 * qualifying value.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// 赛季时间数据
/// </summary>
public class SeasontimeXToData : DataBasicXml {
    private Dictionary<int, Seasontime> _list;

    public Dictionary<int, Seasontime> list { get { return _list; } }

    public SeasontimeXToData()
    {
        _list = new Dictionary<int, Seasontime>();
        GetXmlFromPath("seasontime");

        LoadXmlDataToDic<Seasontime>(XmlsManager.Xml.seasontime, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem) { 
        Seasontime rankdata = elem as Seasontime;
        // Add here throws on a repeated qualifying value, while dataToMyClass overwrites. The same
        // duplicate is fatal on one path and silently replaced on the other.
        _list.Add(rankdata.qualifying, rankdata);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Seasontime rankdata = new Seasontime();
        rankdata.Parse(childxml);
        _list[rankdata.qualifying] = rankdata;
    }

    public Seasontime GetDataById(int vId)
    {
        // vId is a qualifying value; the method returns null when it is absent.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
