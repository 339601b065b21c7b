/*
 * Loads Vip rows keyed by level, tracks the highest level seen, and offers lookups by level, by
 * experience, and for the two vippic images of a level.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class VipXToData : DataBasicXml
{
    private Dictionary<int, Vip> _list;
    /// <summary>
    /// Starts at 0 and only grows, so it holds the largest level loaded, or 0 when no rows are
    /// loaded.
    /// </summary>
    private int _maxVipLevel;
    public VipXToData()
    {
        _list = new Dictionary<int, Vip>();
        GetXmlFromPath("vip");
        this.LoadXmlDataToDic<Vip>(XmlsManager.Xml.vip, OnParseElement);
    }

    public Dictionary<int, Vip> list{get{return _list;}}

    protected override void OnParseElement(ScriptableBase elem)
    {
        Vip tVipData = elem as Vip;
        _list.Add(tVipData.level, tVipData);
        //临时获得vip等级上线
        if (_maxVipLevel < tVipData.level)
            _maxVipLevel = tVipData.level;
    }

   protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Vip tVipData = new Vip();
        tVipData.Parse(childxml);
        _list.Add(tVipData.level, tVipData);
        //临时获得vip等级上线
        if (_maxVipLevel < tVipData.level)
            _maxVipLevel = tVipData.level;
    }

    public Vip getDataByLevel(int vLevel)
	{
		if (_list.ContainsKey(vLevel))
			return _list[vLevel];
		return null;
	}
    /// <summary>
    /// Treats the loop counter as a level key, walking levels 0 up to Count-1 and returning the
    /// first level whose exp exceeds the given value. With thresholds 100, 300 and 600 at levels 0
    /// to 2, exp 250 returns level 1. Returns null when exp reaches every threshold.
    /// </summary>
    public Vip getDataByExp(int exp)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i] == null)
                continue;
            if (exp < _list[i].exp)
                return _list[i];
        }
        return null;
    }

    /// <summary>
    /// 临时获得最大vip等级
    /// </summary>
    public int maxVipLevel { get { return _maxVipLevel; } }

    public string GetLeftPic(int vLevel)
    {
        if (_list.ContainsKey(vLevel))
            return _list[vLevel].vippic[0];
        return string.Empty;
    }
    public string GetRightPic(int vLevel)
    {
        if (_list.ContainsKey(vLevel))
            return _list[vLevel].vippic[1];
        return string.Empty;
    }
}
