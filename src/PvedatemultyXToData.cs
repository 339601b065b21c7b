/*
 * Keeps every Pvedatemulty row in a list. Parsed elements from XmlsManager.Xml.pvedatemulty arrive
 * through OnParseElement, and XmlNode rows arrive through dataToMyClass. Queries filter the list
 * by mode and by map. GetNeedLevelByPveDate combines the mode filter with a map match to read a
 * row's biochemical value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using Logic;


/// <summary>
/// 副本数据
/// </summary>
public class PvedatemultyXToData : DataBasicXml
{
    private List<Pvedatemulty> _list;

    public List<Pvedatemulty> list { get { return _list; } }

    public PvedatemultyXToData()
    {
        _list = new List<Pvedatemulty>();
        GetXmlFromPath("pvedatemulty");
        LoadXmlDataToDic<Pvedatemulty>(XmlsManager.Xml.pvedatemulty, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem) {
        Pvedatemulty modesList = elem as Pvedatemulty;
        // Rows are appended in arrival order, and duplicates are kept.
        _list.Add(modesList);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Pvedatemulty rankdata = new Pvedatemulty();
        rankdata.Parse(childxml);
        _list.Add(rankdata);
    }

    /// <summary>
    /// 据副本数据
    /// </summary>
    /// <param name="modeType"></param>
    /// <returns></returns>
    public List<Pvedatemulty> GetPveMapDateListByMode(string modeType)
    {
        // Always returns a new list, which is empty when no row has this mode and never null.
        List<Pvedatemulty> vList = new List<Pvedatemulty>();

        Pvedatemulty rankdata = null;
        for (int i = 0; i < _list.Count; i++)
        {
            rankdata = _list[i];
            if (rankdata.mode == modeType)
            {
                vList.Add(rankdata);
            }
        }

        return vList;
    }

    /// <summary>
    /// 根据副本名字获取各项值
    /// </summary>
    /// <param name="mapName"></param>
    /// <returns></returns>
    public Pvedatemulty GetPveMapDateByMapName(string mapName)
    {
        // Returns the first match in list order, or null when no row has this map.
        Pvedatemulty rankdata = null;
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].map == mapName)
            {
                rankdata = _list[i];
                break;
            }
        }
        return rankdata;
    }

    /// <summary>
    /// 据副本名字和类型获取开启的生化程度
    /// </summary>
    /// <param name="modeType"></param>
    /// <param name="mapName"></param>
    /// <returns></returns>
    public int GetNeedLevelByPveDate(string modeType, string mapName)
    {
        // 0 is returned both when the mode and map pair is missing and when the row's biochemical
        // value is 0. Example: mode "a" has rows for maps X and Y; asking for Y returns Y's
        // biochemical value, and asking for Z returns 0.
        int biochemicalNumber = 0;
        List<Pvedatemulty> vList = GetPveMapDateListByMode(modeType);
        Pvedatemulty rankdata = null;
        for (int i = 0; i < vList.Count; i++)
        {
            rankdata = vList[i];
            if (rankdata.map == mapName)
            {
                biochemicalNumber = rankdata.biochemical;
                break;
            }
        }
        return biochemicalNumber;
    }
}
