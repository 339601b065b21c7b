/*
 * Keeps the open PVE maps as a list of XmlPveMap rows and answers lookups by id, scene name, name
 * and mode. Maps with open 0 are dropped on both load paths, so no lookup here ever sees them.
 * GetMapListByMode uses the modes table through XmlsManager.Inst.modes to turn a mode string into
 * a numeric mode id.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// pve地图微表逻辑类
/// </summary>
public class XmlPveMapXToData : DataBasicXml
{
    private List<XmlPveMap> _list;

    public List<XmlPveMap> list { get { return _list; } }

    public XmlPveMapXToData()
    {
        _list = new List<XmlPveMap>();
        GetXmlFromPath("xmlPveMap");
        LoadXmlDataToDic<XmlPveMap>(XmlsManager.Xml.xmlPveMap, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem) { 
        XmlPveMap modesList = elem as XmlPveMap;
        if (modesList.open == 0)
        {
            return;
        }
        _list.Add(modesList);
    }


    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        XmlPveMap node = new XmlPveMap();
        node.Parse(childxml);

        if(node.open == 0)
        {
            return;
        }
        _list.Add(node);
    }

    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public XmlPveMap getDataById(int vId)
    {
        XmlPveMap node;
        int i = _list.Count;
        // Backward scan, so if two open maps share an id the later one is returned.
        while (--i > -1)
        {
            node = _list[i];
            if (node.id == vId)
            {
                return node;
            }
        }
        return null;
    }
    public XmlPveMap getDataById(string vId)
    {
        XmlPveMap node;
        int i = _list.Count;
        // int.Parse throws on a non-numeric vId, before the scan starts.
        int mapId = int.Parse(vId);
        while (--i > -1)
        {
            node = _list[i];
            if (node.id == mapId)
            {
                return node;
            }
        }
        return null;
    }


    public XmlPveMap getDataByScenceName(string vScenceName)
    {
        XmlPveMap node;
        int i = _list.Count;
        while (--i > -1)
        {
            node = _list[i];
            // Matches on sectionname, the same field CheckHasMap uses.
            if (node.sectionname == vScenceName)
            {
                return node;
            }
        }
        return null;
    }

    public XmlPveMap getDataByName(string vName)
    {
        XmlPveMap node;
        int i = _list.Count;
        while (--i > -1)
        {
            node = _list[i];
            if (node.name == vName)
            {
                return node;
            }
        }
        return null;
    }


    /// <summary>
    /// 根据场景名判断是否存在对应地图
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    public bool CheckHasMap(string vName)
    {
        XmlPveMap node;
        int i = _list.Count;
        while (--i > -1)
        {
            node = _list[i];
            if (node.sectionname == vName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 主程序右侧UI---寻找对应模式下可用的地图
    /// </summary>
    /// <param name="modeStr"></param>
    /// <returns></returns>
    public List<XmlPveMap> GetMapListByMode(string modeStr)
    {
        int i = _list.Count;
        XmlPveMap node = null;
        int[] ms = null;
        bool isFind = false;
        List<XmlPveMap> rlst = new List<XmlPveMap>();
        // An unknown modeStr yields "0" from GetModeIdByModeStr, so mid becomes 0 and maps listing
        // mode 0 are returned.
        string modeId = XmlsManager.Inst.modes.GetModeIdByModeStr(modeStr);

        int mid = int.Parse(modeId);
        // Walking from the end puts results in reverse load order. Example: maps A with modetype
        // [1,3], B with [2] and C with [3], loaded in that order, give [C, A] for mid 3.
        while (--i > -1)
        {
            node = _list[i];
            ms = node.modetype;
            isFind = false;
            // A map is added once even if its modetype lists mid more than once, because the inner
            // loop breaks on the first hit.
            for (int j = 0; j < ms.Length; j++)
            {
                if (mid == ms[j])
                {
                    isFind = true;
                    break;
                }
            }
            if (isFind)
            {
                rlst.Add(node);
            }
        }

        return rlst;
    }
}
