/*
 * Stores Pvemap records keyed by id. OnParseElement fills it with elements from the callback given
 * to LoadXmlDataToDic, and dataToMyClass fills it with nodes parsed by Pvemap.Parse.
 */
using System.Collections.Generic;
using System.Xml;

public class PvemapXToData : DataBasicXml
{
    private Dictionary<int, Pvemap> _list;

    public PvemapXToData()
    {
        _list = new Dictionary<int, Pvemap>();
        GetXmlFromPath("pvemap");
        LoadXmlDataToDic<Pvemap>(XmlsManager.Xml.pvemap, new Callback<Pvemap>(OnParseElement));
    }

    public Dictionary<int, Pvemap> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        // A non-Pvemap element makes this cast null, and reading temp.id then throws
        // NullReferenceException.
        Pvemap temp = elem as Pvemap;
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvemap temp = new Pvemap();
        temp.Parse(childxml);
        _list.Add(temp.id, temp);
    }

    public Pvemap getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
