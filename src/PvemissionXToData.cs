/*
 * Holds Pvemission records in one id-keyed dictionary that both OnParseElement and dataToMyClass
 * add to. getDataById returns null for an id that was not loaded.
 */
using System.Collections.Generic;
using System.Xml;

public class PvemissionXToData : DataBasicXml
{
    private Dictionary<int, Pvemission> _list;

    public PvemissionXToData()
    {
        _list = new Dictionary<int, Pvemission>();
        GetXmlFromPath("pvemission");
        LoadXmlDataToDic<Pvemission>(XmlsManager.Xml.pvemission, new Callback<Pvemission>(OnParseElement));
    }

    public Dictionary<int, Pvemission> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pvemission temp = elem as Pvemission;
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvemission temp = new Pvemission();
        temp.Parse(childxml);
        // Add throws ArgumentException on an id that is already present, whichever path added it
        // first.
        _list.Add(temp.id, temp);
    }

    public Pvemission getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
