/*
 * Loads the teamdan table into a dictionary keyed by level. A score is mapped to a rank title or
 * picture by finding the entry whose score range contains it.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// qteam XmlToData
/// </summary>
public class QTeamXToData : DataBasicXml
{

    #region field

    //数据列
    private Dictionary<int, Teamdan> _list;

    public Dictionary<int, Teamdan> list { get { return _list; } }
    #endregion


    #region Method

    /// <summary>
    /// 构造
    /// </summary>
    public QTeamXToData()
    {
        _list = new Dictionary<int, Teamdan>();
        GetXmlFromPath("teamdan");
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Teamdan rankdata = new Teamdan();
        rankdata.Parse(childxml);
        // Keyed by level with Add, so two rows with the same level throw.
        _list.Add(rankdata.level, rankdata);
    }


    /// <summary>
    /// 根据等级取得对应段位数据
    /// </summary>
    /// <param name="vlevel"></param>
    /// <returns></returns>
    public Teamdan getDataByLevel(int vlevel)
    {
        if (_list.ContainsKey(vlevel))
        {
            return _list[vlevel];
        }
        return null;
    }

    public string getDataTitle(int Score)
    {
        Teamdan rankdata = null;

        foreach (KeyValuePair<int, Teamdan> sdr2 in _list)
        {
            rankdata = sdr2.Value;
            if (rankdata != null)
            {
                // The range is half-open: min counts, max does not. With one entry covering 100 to
                // 200, score 199 matches and 200 does not. If no range holds the score, the result
                // is an empty string. Entries are tried in dictionary enumeration order, and the
                // first hit wins.
                if (Score >= rankdata.needscoremin && Score < rankdata.needscoremax)
                {
                    return rankdata.danname;
                }
            }
        }
        return string.Empty;
    }

    public string getDataPic(int Score)
    {
        Teamdan rankdata = null;
        string pic = string.Empty;
        foreach (KeyValuePair<int, Teamdan> sdr2 in _list)
        {
            rankdata = sdr2.Value;
            if (rankdata != null)
            {
                if (Score >= rankdata.needscoremin && Score < rankdata.needscoremax)
                {
                    // The picture name gets "_small" appended; a danpic of "gold" gives
                    // "gold_small".
                    pic = rankdata.danpic + "_small";
                    return pic;
                }
            }
        }
        return string.Empty;
    }
    #endregion

}
