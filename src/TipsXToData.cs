/*
 * Collects Tips rows in a list and hands out the des text of one tip chosen at random.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System;
using UnityEngine;

public class TipsXToData : DataBasicXml
{
    private List<Tips> _list;
    public TipsXToData()
    {
        _list = new List<Tips>();
        GetXmlFromPath("tips");
        this.LoadXmlDataToDic<Tips>(XmlsManager.Xml.tips, OnParseElement);
    }

    public List<Tips> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Tips tTipsData = elem as Tips;
        _list.Add(tTipsData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        Tips tTipsData = new Tips();
        tTipsData.Parse(childxml);
        _list.Add(tTipsData);
    }

    /// <summary>
    /// The int overload of UnityEngine.Random.Range excludes its upper bound, so with 5 tips num
    /// falls between 0 and 4; an empty list yields an empty string.
    /// </summary>
    public string GetTip()
    {
        string resultMsg = string.Empty;
        if (list != null && list.Count > 0)
        {
            int length = list.Count;
            int num = UnityEngine.Random.Range(0, length);
            resultMsg = list[num].des;
        }
        return resultMsg;
    }
}
