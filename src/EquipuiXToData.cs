/*
 * Builds an id-keyed dictionary of Equipui records when constructed and answers single-id lookups
 * from it. Records arrive either through OnParseElement or as XML child nodes parsed in
 * dataToMyClass.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class EquipuiXToData : DataBasicXml
{
    private Dictionary<int,Equipui> _dic;
    public EquipuiXToData()
    {
        // Created before loading, because both parse callbacks write into it.
        _dic=new Dictionary<int,Equipui>();
        GetXmlFromPath("equipui");
        this.LoadXmlDataToDic<Equipui>(XmlsManager.Xml.equipui, OnParseElement);
    }

    public Dictionary<int, Equipui> dic
    {
        get { return _dic; }
    }

    #region Parse
    protected override void OnParseElement(ScriptableBase elem)
    {
        Equipui item = elem as Equipui;
        // A repeated id overwrites the earlier entry, so the last record loaded wins.
        _dic[item.id] = item;
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Equipui item = new Equipui();
        item.Parse(childxml);
        _dic[item.id] = item;
    }
    #endregion

    #region Public
    public Equipui GetDataByID(int ID)
    {
        // An unknown id returns null instead of throwing.
        if (!_dic.ContainsKey(ID))
        {
            return null;
        }
	    return dic[ID];
    }
    #endregion
}
