/*
 * Indexes Pvemonster records by id, taking them from OnParseElement and from XML nodes parsed in
 * dataToMyClass. getDataById returns null rather than throwing for an unknown id.
 */
using System.Collections.Generic;
using System.Xml;

public class PvemonsterXToData : DataBasicXml
{
    private Dictionary<int, Pvemonster> _list;

    public PvemonsterXToData()
    {
        _list = new Dictionary<int, Pvemonster>();
        GetXmlFromPath("pvemonster");
        LoadXmlDataToDic<Pvemonster>(XmlsManager.Xml.pvemonster, new Callback<Pvemonster>(OnParseElement));
    }

    public Dictionary<int, Pvemonster> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pvemonster temp = elem as Pvemonster;
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvemonster temp = new Pvemonster();
        temp.Parse(childxml);
        _list.Add(temp.id, temp);
    }

    /// <summary>
    /// Checking ContainsKey before using the indexer turns a missing id into null instead of a
    /// KeyNotFoundException.
    /// </summary>
    public Pvemonster getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
