/*
 * Keeps Item rows in a dictionary keyed by id, fed from two paths. Parsed elements from
 * XmlsManager.Xml.item arrive through OnParseElement, and raw XmlNode rows arrive through
 * dataToMyClass.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using Logic;

public class ItemXToData : DataBasicXml
{
    private Dictionary<int, Item> _list;
    public Dictionary<int, Item> list { get { return _list; } }

    public ItemXToData()
    {
        _list = new Dictionary<int, Item>();
        GetXmlFromPath("item");

        LoadXmlDataToDic<Item>(XmlsManager.Xml.item, OnParseElement);
    }


    protected override void OnParseElement(ScriptableBase elem) { 
        Item rankdata = elem as Item;
        // Add throws on a repeated id, including an id that already came in through dataToMyClass.
        _list.Add(rankdata.id, rankdata);
    }


    protected override void dataToMyClass(XmlNode childxml)
    {
        Item rankdata = new Item();
        rankdata.Parse(childxml);
        _list.Add(rankdata.id, rankdata);
    }

    public Item getDataById(int vId)
    {
        return GetItemDataById(vId);
    }

    public Item GetItemDataById(int baseID)
    {
        // Both lookups return null when the id is absent.
        if (_list.ContainsKey(baseID))
        {
            return _list[baseID];
        }
        return null;
    }

}
