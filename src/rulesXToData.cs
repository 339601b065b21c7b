/*
 * Holds the rule table as a dictionary keyed by id, filled by parsed elements through
 * OnParseElement and by XmlNode rows through dataToMyClass.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using System.Xml;
using Logic;

/// <summary>
/// 规则
/// </summary>
public class rulesXToData : DataBasicXml {


    #region Data field & Property

    //数据列
    private Dictionary<int, Rule> _list;

    public Dictionary<int, Rule> list { get { return _list; } }

    #endregion


    #region Method


    /// <summary>
    /// 构造
    /// </summary>
    public rulesXToData()
    {
        // Created before either loading call, so rows have somewhere to go.
        _list = new Dictionary<int, Rule>();
        GetXmlFromPath("rule");

        LoadXmlDataToDic<Rule>(XmlsManager.Xml.rule, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem) { 
        Rule rankdata = elem as Rule;
        // Add throws on a repeated id on this path.
        _list.Add(rankdata.id, rankdata);
    }


    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Rule rankdata = new Rule();
        rankdata.Parse(childxml);
        // The indexer overwrites, so a repeated id on this path keeps the later row.
        _list[rankdata.id] = rankdata;
    }


    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public Rule getDataById(int vId)
    {
        // Returns null for an unknown id.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }

    #endregion

}
