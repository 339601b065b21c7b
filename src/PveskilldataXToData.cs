/*
 * Keeps Pveskilldata records in an id-keyed dictionary filled by OnParseElement and dataToMyClass.
 * getDataById is the lookup and returns null for an unknown id.
 */
using System.Collections.Generic;
using System.Xml;

public class PveskilldataXToData : DataBasicXml
{
    private Dictionary<int, Pveskilldata> _list;

    public PveskilldataXToData()
    {
        _list = new Dictionary<int, Pveskilldata>();
        GetXmlFromPath("pveskilldata");
        LoadXmlDataToDic<Pveskilldata>(XmlsManager.Xml.pveskilldata, new Callback<Pveskilldata>(OnParseElement));
    }

    public Dictionary<int, Pveskilldata> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pveskilldata temp = elem as Pveskilldata;
        // Any element that is not a Pveskilldata gives null here and fails on temp.id. An id
        // already present makes Add throw ArgumentException.
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pveskilldata temp = new Pveskilldata();
        temp.Parse(childxml);
        _list.Add(temp.id, temp);
    }

    public Pveskilldata getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
