/*
 * Indexes Equipballistic records by id from the "equipballistic" data. The dic property hands out
 * the live dictionary, the same table that GetDataByID reads, so a change made through it shows up
 * in lookups.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EquipballisticXToData: DataBasicXml
{
    public Dictionary<int, Equipballistic> dic
    {
        get { return _dic; }
    }

    private Dictionary<int, Equipballistic> _dic;

    public EquipballisticXToData()
    {
        _dic = new Dictionary<int, Equipballistic>();
        GetXmlFromPath("equipballistic");
        LoadXmlDataToDic<Equipballistic>(XmlsManager.Xml.equipballistic, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Equipballistic data = elem as Equipballistic;
        // Indexer assignment makes a repeated id replace the earlier record, so the last one
        // parsed wins.
        _dic[data.id] = data;
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Equipballistic dataitem = new Equipballistic();
        dataitem.Parse(childxml);
        _dic[dataitem.id] = dataitem;
    }

    public Equipballistic GetDataByID(int ID)
    {
        // An unknown id gives null instead of a KeyNotFoundException.
        if (!_dic.ContainsKey(ID))
        {
            return null;
        }
        return dic[ID];
    }
}
