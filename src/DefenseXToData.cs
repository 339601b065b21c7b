/*
 * Holds the protective table as a dictionary of Protective rows keyed by id. The constructor asks
 * for the table named protective, and each XmlNode handed to dataToMyClass is parsed into a row.
 * getDataById reads rows back and gives null for an id it does not know.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// 防具表
/// </summary>
public class DefenseXToData : DataBasicXml 
{
    private Dictionary<int, Protective> _list;

    public Dictionary<int, Protective> list { get { return _list; } }

    public DefenseXToData() 
    {
        // Assigned before GetXmlFromPath is called, so the dictionary exists for any dataToMyClass
        // call made from it.
        _list = new Dictionary<int, Protective>();
        GetXmlFromPath("protective");
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Protective rankdata = new Protective();
        rankdata.Parse(childxml);
        // Indexer assignment rather than Add, so a repeated id replaces the earlier row instead of
        // throwing.
        _list[rankdata.id] = rankdata;
    }

    public Protective getDataById(int vId)
    {
        // An unknown id gives null, so callers must check the result before using it.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
    public DataItemBase getDataItemBaseById(int vId)
    {
        Protective rankdata = getDataById(vId);
        if (rankdata == null)
        {
            return null;
        }

        return null;
    }

    public DataItemForEquip getDataByXmlIdToDataEquipItem(int vId)
    {
        Protective rankdata = getDataById(vId);
        if (rankdata == null)
        {
            return null;
        }
        DataItemForEquip dataForEquip = new DataItemForEquip();

        return dataForEquip;
    }

    public void GetLocalDic()
    {

    }
}
