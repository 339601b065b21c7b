/*
 * Builds the honor shop table, keyed by id, from Honorshop elements handed to OnParseElement and
 * from XML nodes parsed in dataToMyClass. GetDataById returns null for an unknown id.
 */
using System.Collections.Generic;
using System.Xml;

public class HonorshopXToData : DataBasicXml
{
    private Dictionary<int, Honorshop> _list;

    public HonorshopXToData()
    {
        _list = new Dictionary<int, Honorshop>();
        GetXmlFromPath("honorshop");
        LoadXmlDataToDic<Honorshop>(XmlsManager.Xml.honorshop, new Callback<Honorshop>(OnParseElement));
    }

    public Dictionary<int, Honorshop> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Honorshop temp = elem as Honorshop;
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Honorshop temp = new Honorshop();
        temp.Parse(childxml);
        // OnParseElement uses Add and throws on a repeated id, but this path overwrites, so the
        // last node with an id wins.
        _list[temp.id] = temp;
    }

    public Honorshop GetDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
