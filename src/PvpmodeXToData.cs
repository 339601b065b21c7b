/*
 * Holds Pvpmode records keyed by numeric id, loaded through OnParseElement and dataToMyClass.
 * Records can be looked up by id or by the string modeid.
 */
using System.Collections.Generic;
using System.Xml;

public class PvpmodeXToData : DataBasicXml
{
    private Dictionary<int, Pvpmode> _dic;

    public PvpmodeXToData()
    {
        _dic = new Dictionary<int, Pvpmode>();
        GetXmlFromPath("pvpmode");
        LoadXmlDataToDic<Pvpmode>(XmlsManager.Xml.pvpmode, new Callback<Pvpmode>(OnParseElement));
    }

    public Dictionary<int, Pvpmode> dic { get { return _dic; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Pvpmode temp = elem as Pvpmode;
        _dic.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvpmode temp = new Pvpmode();
        temp.Parse(childxml);
        _dic.Add(temp.id, temp);
    }

    public Pvpmode getDataById(int vId)
    {
        if (_dic.ContainsKey(vId))
        {
            return _dic[vId];
        }
        return null;
    }

    /// <summary>
    /// Checks every record without stopping at the first hit, so among several with the same
    /// modeid, the last one enumerated wins. Returns null when nothing matches or the dictionary is
    /// empty.
    /// </summary>
    public Pvpmode GetDataByModelId(string modelId)
    {
        Pvpmode result = null;
        foreach (Pvpmode temp in _dic.Values)
        {
            if (temp.modeid == modelId)
                result = temp;
        }
        return result;
    }
}
