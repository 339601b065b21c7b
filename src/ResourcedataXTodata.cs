/*
 * Holds the resourcedata table as a dictionary keyed by id. Parsed elements arrive through
 * OnParseElement and XmlNode rows through dataToMyClass, and getDataById returns null for an
 * unknown id.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// 资源表数据
/// </summary>
public class ResourcedataXTodata : DataBasicXml
{
    private Dictionary<int, Resourcedata> _list;
    public Dictionary<int, Resourcedata> list { get { return _list; } }

    public ResourcedataXTodata()
    {
        _list = new Dictionary<int, Resourcedata>();
        GetXmlFromPath("resourcedata");
        LoadXmlDataToDic<Resourcedata>(XmlsManager.Xml.resourcedata, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem)
    {
        Resourcedata rankdata = elem as Resourcedata;
        // Both paths use Add, so an id seen twice on either path throws.
        _list.Add(rankdata.id, rankdata);
    }


    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Resourcedata rankdata = new Resourcedata();
        rankdata.Parse(childxml);
        _list.Add(rankdata.id, rankdata);
    }

    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public Resourcedata getDataById(int vId)
    {
        // The ContainsKey check returns null for an unknown id instead of the KeyNotFoundException
        // the indexer alone would throw.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
