/*
 * Builds an id-keyed table of Bufflimitoption records from the "bufflimitoption" data. Both parse
 * callbacks write into the same dictionary that GetDataByID reads, and it returns null for ids
 * never loaded.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class BuffLimitOptionDataXToData: DataBasicXml
{
    private Dictionary<int, Bufflimitoption> _list;

    public BuffLimitOptionDataXToData()
    {
        _list = new Dictionary<int, Bufflimitoption>();
        GetXmlFromPath("bufflimitoption");
        LoadXmlDataToDic<Bufflimitoption>(XmlsManager.Xml.bufflimitoption, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Bufflimitoption data = elem as Bufflimitoption;
        // Indexer assignment, not Add, so a repeated id replaces the earlier record instead of
        // throwing; the last one wins.
        _list[data.id] = data;
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Bufflimitoption dataitem = new Bufflimitoption();
        dataitem.Parse(childxml);
        _list[dataitem.id] = dataitem;
    }

    public Bufflimitoption GetDataByID(int ID)
    {
        if (_list.ContainsKey(ID))
            return _list[ID];
        return null;
    }
}
