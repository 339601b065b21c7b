/*
 * Keeps Pvemissioncomp records keyed by id. OnParseElement takes already built elements, while
 * dataToMyClass builds one from an XML node with Pvemissioncomp.Parse; both add to the same
 * dictionary.
 */
using System.Collections.Generic;
using System.Xml;

public class PvemissioncompXToData : DataBasicXml
{
    private Dictionary<int, Pvemissioncomp> _list;

    public PvemissioncompXToData()
    {
        _list = new Dictionary<int, Pvemissioncomp>();
        GetXmlFromPath("pvemissioncomp");
        LoadXmlDataToDic<Pvemissioncomp>(XmlsManager.Xml.pvemissioncomp, new Callback<Pvemissioncomp>(OnParseElement));
    }

    public Dictionary<int, Pvemissioncomp> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pvemissioncomp temp = elem as Pvemissioncomp;
        // The as-cast yields null for any other element type, so temp.id then throws; a repeated
        // id makes Add throw.
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvemissioncomp temp = new Pvemissioncomp();
        temp.Parse(childxml);
        _list.Add(temp.id, temp);
    }

    public Pvemissioncomp getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
