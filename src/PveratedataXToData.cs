/*
 * Stores Pveratedata records keyed by id from two load paths. OnParseElement takes ready elements,
 * and dataToMyClass takes XML nodes read by Pveratedata.Parse. getDataById yields null when the id
 * is absent.
 */
using System.Collections.Generic;
using System.Xml;

public class PveratedataXToData : DataBasicXml
{
    private Dictionary<int, Pveratedata> _list;

    public PveratedataXToData()
    {
        _list = new Dictionary<int, Pveratedata>();
        GetXmlFromPath("pveratedata");
        LoadXmlDataToDic<Pveratedata>(XmlsManager.Xml.pveratedata, new Callback<Pveratedata>(OnParseElement));
    }

    public Dictionary<int, Pveratedata> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pveratedata temp = elem as Pveratedata;
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pveratedata temp = new Pveratedata();
        temp.Parse(childxml);
        // Uses Add rather than the indexer, so a second node with the same id throws instead of
        // replacing the first.
        _list.Add(temp.id, temp);
    }

    public Pveratedata getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
