/*
 * Indexes Equipcontainer records by id from the "equipcontainer" data. The dic property exposes
 * the live dictionary, so callers share the same table that GetDataByID reads.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EquipcontainerXToData: DataBasicXml
{
    public Dictionary<int, Equipcontainer> dic
    {
        get { return _dic; }
    }

    private Dictionary<int, Equipcontainer> _dic;

    public EquipcontainerXToData()
    {
        _dic = new Dictionary<int, Equipcontainer>();
        GetXmlFromPath("equipcontainer");
        LoadXmlDataToDic<Equipcontainer>(XmlsManager.Xml.equipcontainer, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Equipcontainer data = elem as Equipcontainer;
        // A repeated id overwrites the earlier record through the indexer, so the last one parsed
        // wins.
        _dic[data.id] = data;
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Equipcontainer dataitem = new Equipcontainer();
        dataitem.Parse(childxml);
        _dic[dataitem.id] = dataitem;
    }

    public Equipcontainer GetDataByID(int ID)
    {
        // Returns null rather than throwing KeyNotFoundException when the id was never loaded.
        if (!_dic.ContainsKey(ID))
        {
            return null;
        }
        return dic[ID];
    }
}
