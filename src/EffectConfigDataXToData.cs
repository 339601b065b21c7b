/*
 * Indexes Effectconfig records by effectid from the "effectconfig" data. Both parse callbacks add
 * to one dictionary that GetDataByID queries, and it returns null when a key is absent.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EffectConfigDataXToData: DataBasicXml
{
    private Dictionary<int, Effectconfig> _dic = new Dictionary<int, Effectconfig>();
    public EffectConfigDataXToData()
    {
        GetXmlFromPath("effectconfig");
        LoadXmlDataToDic<Effectconfig>(XmlsManager.Xml.effectconfig, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Effectconfig data = elem as Effectconfig;
        // Dictionary.Add throws ArgumentException on a repeated effectid, so each effectid must
        // appear only once.
        _dic.Add(data.effectid, data);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Effectconfig dataitem = new Effectconfig();
        dataitem.Parse(childxml);
        _dic.Add(dataitem.effectid, dataitem);
    }

    /// <summary>
    /// ID is matched against effectid, because that is the dictionary key.
    /// </summary>
    public Effectconfig GetDataByID(int ID)
    {
        if (_dic.ContainsKey(ID))
            return _dic[ID];
        return null;
    }
}
