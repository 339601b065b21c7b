/*
 * Loads the game-mode table and sorts each Modes row into several lists. Modelist holds every
 * parsed mode and _list is the general lookup list. pvpList, pveList and QualifyingList hold open
 * modes by modetype 0, 1 and 2, and qualifying modes are kept even when closed. Rows come in
 * through OnParseElement or dataToMyClass, and the two paths differ in whether closed modes reach
 * _list. Lookups scan the lists linearly, mostly from the end, so load order decides which
 * duplicate is found.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

public class ModesXToData : DataBasicXml
{
    #region field

    private List<Modes> _list;
    public List<Modes> list { get { return _list; } }

    //所有模式list
    private List<Modes> _modelist;
    public List<Modes> Modelist { get { return _modelist; } }

    //开放的pvp模式
    private List<Modes> _pvpList;
    public List<Modes> pvpList { get { return _pvpList; } }

    //开放的pve模式
    private List<Modes> _pveList;
    public List<Modes> pveList { get { return _pveList; } }

    //开放的排位模式
    private List<Modes> _qualifyingList = new List<Modes>();
    public List<Modes> QualifyingList { get { return _qualifyingList; } }
    #endregion

    #region Method

    public ModesXToData() 
    {
        // All lists are created before GetXmlFromPath and LoadXmlDataToDic are called, so any row
        // routed here has a list to land in.
        _list = new List<Modes>();
        _pvpList = new List<Modes>();
        _pveList = new List<Modes>();
        _qualifyingList = new List<Modes>();
        _modelist = new List<Modes>();
        GetXmlFromPath("modes");

        LoadXmlDataToDic<Modes>(XmlsManager.Xml.modes, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem)
    {
        Modes modes = elem as Modes;
        if (modes != null)
            Modelist.Add(modes);

        Modes model = elem as Modes;
        if (model != null)
        {
            // On this path every mode goes into _list whether or not it is open; dataToMyClass
            // behaves differently.
            _list.Add(model);
        }

        // A closed mode (open 0) goes only into QualifyingList, and only when its modetype is 2,
        // never into the pvp or pve list. The return skips the type switch below.
        if (model.open == 0)
        {
            if (model.modetype == 2)
            {
                _qualifyingList.Add(model);
            }
            return;
        }

        // A modetype other than 0, 1 or 2 leaves the mode only in Modelist and _list.
        if (model.modetype == 0)
        {
            _pvpList.Add(model);
        }
        else if (model.modetype == 1)
        {
            _pveList.Add(model);
        }
        else if (model.modetype == 2)
        {
            _qualifyingList.Add(model);
        }


    }


    protected override void dataToMyClass(XmlNode childxml) 
    {
        base.dataToMyClass(childxml);

        Modes model = new Modes();
        model.Parse(childxml);
        if (model != null)
            Modelist.Add(model);

        // Here the early return for a closed mode also skips the _list add at the end. Closed
        // modes from this path are found by GetDataInModeList and GetDataInModeListById, but not
        // by the lookups that scan _list.
        if (model.open == 0)
        {
            if (model.modetype == 2)
            {
                _qualifyingList.Add(model);
            }
            return;
        }
        
        if (model.modetype == 0)
        {
            _pvpList.Add(model);
        }
        else if (model.modetype == 1)
        {
            _pveList.Add(model);
        }
        else if (model.modetype == 2)
        {
            _qualifyingList.Add(model);
        }

        if (model != null)
        {
            _list.Add(model);
        }
    }


    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public Modes getDataById(string vId)
    {
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];
            // Compares the id's decimal string with vId, so "07" never matches id 7. The backward
            // scan returns the last matching entry.
            if (model.id.ToString() == vId)
            {
                return model;
            }
        }
        return null;
    }


    public Modes getDataById(int vId)
    {
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];
            if (model.id == vId)
            {
                return model;
            }
        }
        return null;
    }

    public Modes getDataByModeStr(string modeStr)
    {
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];
            if (model.modeStr == modeStr)
            {
                return model;
            }
        }
        return null;
    }

    public Modes getDataByModeMsg(string modeMsg)
    {
        Modes model;
        int i = _list.Count;

        while (--i > -1)
        {
            model = _list[i];
            if (model.modeMsg == modeMsg)
            {
                return model;
            }
        }
        return null;
    }

    public Modes GetDataInModeList(string modeStr)
    {
        // Searches Modelist, which holds every parsed mode, closed ones included.
        int i = Modelist.Count;
        while (--i > -1)
        {
            if (Modelist[i].modeStr == modeStr)
            {
                return Modelist[i];
            }
        }
        return null;
    }


    public Modes GetDataInModeListById(int id)
    {
        int i = Modelist.Count;
        while (--i > -1)
        {
            if (Modelist[i].id == id)
            {
                return Modelist[i];
            }
        }
        return null;
    }

    public bool isPvpMode(string modeStr)
    {
        bool isPvp = false;
        Modes model;
        int i = _list.Count;

        // There is no early exit, so when several modes share a modeStr the lowest-index one
        // decides. An unknown modeStr gives false.
        while (--i > -1)
        {
            model = _list[i];
            if (model.modeStr == modeStr)
            {
                isPvp = model.modetype == 0 ? true : false;
            }
        }
        return isPvp;
    }


    public string GetModeIdByModeStr(string modeStr)
    {
        // The result is "0" when nothing matches. The backward scan has no break, so the first
        // matching entry in list order wins. Example: ids 3 then 8 share a modeStr; the scan sets
        // "8", then "3", and returns "3".
        string modeId = "0";
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];
            if (model.modeStr == modeStr)
            {
                modeId = model.id.ToString();
            }
        }
        return modeId;
    }

    public string GetDefaultModelById()
    {
        // Empty string when no mode has a nonzero defaultSelectModel. Otherwise the earliest such
        // mode in _list wins, by the same backward-overwrite rule.
        string modelStr = string.Empty;
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];

            if (model.defaultSelectModel != 0)
            {
                modelStr = model.modeStr;
            }
        }
        return modelStr;
    }

    public bool IsHaveTheModel(string modelStr)
    {
        bool isHadle = false;
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];
            if (model.modeStr == modelStr)
            {
                isHadle = true;
            }
        }

        return isHadle;
    }

    public int GetPeopleNumber(string modeStr)
    {
        foreach (Modes ms in list)
        {
            if (ms.modeStr == modeStr)
            {
                // Forward scan, and the first match returns. 5 is the fallback both for an unknown
                // modeStr and for a matching mode whose maxpeople is 0.
                if (ms.maxpeople == 0)
                {
                    return 5;
                }
                return ms.maxpeople;
            }
        }
        return 5;
    }

    public string GetModeIdByModeMsg(string modeMsg)
    {
        // Same rule as GetModeIdByModeStr, matched on modeMsg: "0" when absent, and the earliest
        // entry when the value repeats.
        string modeId = "0";
        Modes model;
        int i = _list.Count;
        while (--i > -1)
        {
            model = _list[i];
            if (model.modeMsg == modeMsg)
            {
                modeId = model.id.ToString();
            }
        }
        return modeId;
    }


    public Modes getDataByModeMsgAndMode(string modeMsg, string modeStr)
    {
        Modes model;
        int i = _list.Count;

        while (--i > -1)
        {
            model = _list[i];
            // Both strings must match. The last such entry in _list is returned, or null if there
            // is none.
            if (model.modeMsg == modeMsg && modeStr == model.modeStr)
            {
                return model;
            }
        }
        return null;
    }

    #endregion
}
