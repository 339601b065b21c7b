/*
 * Indexes Equipattribute records by id from the "equipattribute" data. The dic property exposes
 * the live dictionary, so callers see and can change the same table that GetDataByID reads.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EquipattributeXToData: DataBasicXml
{
    public Dictionary<int, Equipattribute> dic
    {
        get { return _dic; }
    }

    private Dictionary<int, Equipattribute> _dic;

    public EquipattributeXToData()
    {
        _dic = new Dictionary<int, Equipattribute>();
        GetXmlFromPath("equipattribute");
        LoadXmlDataToDic<Equipattribute>(XmlsManager.Xml.equipattribute, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Equipattribute data = elem as Equipattribute;
        // Assignment by indexer lets a repeated id overwrite the earlier record, so the last one
        // parsed wins.
        _dic[data.id] = data;
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Equipattribute dataitem = new Equipattribute();
        dataitem.Parse(childxml);
        _dic[dataitem.id] = dataitem;
    }

    public Equipattribute GetDataByID(int ID)
    {
        // Returns null rather than throwing KeyNotFoundException for an unknown id.
        if (!_dic.ContainsKey(ID))
        {
            return null;
        }
        return dic[ID];
    }
}
