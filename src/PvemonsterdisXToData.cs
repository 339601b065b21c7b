/*
 * Maps ids to Pvemonsterdis records, and both OnParseElement and dataToMyClass feed the one
 * dictionary. The constructor creates the dictionary first, so it exists before GetXmlFromPath and
 * LoadXmlDataToDic run.
 */
using System.Collections.Generic;
using System.Xml;

public class PvemonsterdisXToData : DataBasicXml
{
    private Dictionary<int, Pvemonsterdis> _list;

    public PvemonsterdisXToData()
    {
        _list = new Dictionary<int, Pvemonsterdis>();
        GetXmlFromPath("pvemonsterdis");
        LoadXmlDataToDic<Pvemonsterdis>(XmlsManager.Xml.pvemonsterdis, new Callback<Pvemonsterdis>(OnParseElement));
    }

    public Dictionary<int, Pvemonsterdis> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pvemonsterdis temp = elem as Pvemonsterdis;
        _list.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvemonsterdis temp = new Pvemonsterdis();
        temp.Parse(childxml);
        // This uses the same Add as OnParseElement, so a duplicate id throws ArgumentException.
        _list.Add(temp.id, temp);
    }

    /// <summary>
    /// Returns null for an id that was never loaded.
    /// </summary>
    public Pvemonsterdis getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
