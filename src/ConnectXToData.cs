/*
 * Turns "connect" data into Connect records kept in a list in arrival order and in a dictionary
 * keyed by id. Both parse callbacks fill both collections, and GetDataByID reads the dictionary,
 * returning null on a miss.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class ConnectXToData : DataBasicXml
{
    public List<Connect> list
    {
        get { return _list; }
    }

    private List<Connect> _list;

    private Dictionary<int, Connect> _dic = new Dictionary<int, Connect>();

    public ConnectXToData()
    {
        _list = new List<Connect>();
        GetXmlFromPath("connect");
        LoadXmlDataToDic<Connect>(XmlsManager.Xml.connect, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Connect data = elem as Connect;

        _list.Add(data);
        // For a repeated id the list holds every copy, while the dictionary keeps only the first.
        if (!_dic.ContainsKey(data.id))
            _dic.Add(data.id, data);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Connect dataitem = new Connect();
        dataitem.Parse(childxml);
        _list.Add(dataitem);

        if (!_dic.ContainsKey(dataitem.id))
            _dic.Add(dataitem.id, dataitem);
    }

    public Connect GetDataByID(int ID)
    {
        if (_dic.ContainsKey(ID))
            return _dic[ID];
        return null;
    }

}
