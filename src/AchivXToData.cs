/*
 * Turns "Achiv" data into Achiv records and holds each one twice: in a list in arrival order and
 * in a dictionary keyed by id. Both parse callbacks fill both collections, and GetDataByID reads
 * only the dictionary.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class AchivXToData : DataBasicXml
{
    public List<Achiv> list
    {
        get { return _list; }
    }

    private List<Achiv> _list;

    private Dictionary<int, Achiv> _dic = new Dictionary<int, Achiv>();

    public AchivXToData()
    {
        _list = new List<Achiv>();
        GetXmlFromPath("Achiv");
        LoadXmlDataToDic<Achiv>(XmlsManager.Xml.Achiv, OnParseElement);
    }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Achiv data = elem as Achiv;

        _list.Add(data);
        // A repeated id still reaches the list, but the dictionary keeps the first record, so the
        // list and a lookup can differ.
        if (!_dic.ContainsKey(data.id))
            _dic.Add(data.id, data);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Achiv dataitem = new Achiv();
        dataitem.Parse(childxml);
        _list.Add(dataitem);

        if (!_dic.ContainsKey(dataitem.id))
            _dic.Add(dataitem.id, dataitem);
    }

    public Achiv GetDataByID(int ID)
    {
        if (_dic.ContainsKey(ID))
            return _dic[ID];
        return null;
    }
}
