/*
 * Holds the roulette table in a dictionary keyed by each row's uid, filled through OnParseElement
 * and dataToMyClass.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// 转盘抽奖表
/// </summary>
public class RouletteXToData : DataBasicXml
{
    private Dictionary<int, Roulette> _list;
    public Dictionary<int, Roulette> list { get { return _list; } }

    public RouletteXToData()
    {
        _list = new Dictionary<int, Roulette>();
        GetXmlFromPath("roulette");
        LoadXmlDataToDic<Roulette>(XmlsManager.Xml.roulette, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem) { 
        Roulette rankdata = elem as Roulette;
        // The key is uid, so getDataById expects a uid. A repeated uid throws in Add.
        _list.Add(rankdata.uid, rankdata);
    }


    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Roulette rankdata = new Roulette();
        rankdata.Parse(childxml);
        _list.Add(rankdata.uid, rankdata);
    }


    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public Roulette getDataById(int vId)
    {
        // Returns null when the uid is absent from the dictionary.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
