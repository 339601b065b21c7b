/*
 * Stores ModelSort records keyed by numeric id, filled by OnParseElement and dataToMyClass.
 * Records can be looked up either by id or by the string modeid.
 */
using System.Collections.Generic;
using System.Xml;

public class ModelSortXToData : DataBasicXml
{
    private Dictionary<int, ModelSort> _dic;

    public ModelSortXToData()
    {
        _dic = new Dictionary<int, ModelSort>();
        GetXmlFromPath("modelSort");
        LoadXmlDataToDic<ModelSort>(XmlsManager.Xml.modelSort, new Callback<ModelSort>(OnParseElement));
    }

    public Dictionary<int, ModelSort> dic { get { return _dic; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        ModelSort temp = elem as ModelSort;
        _dic.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        ModelSort temp = new ModelSort();
        temp.Parse(childxml);
        _dic.Add(temp.id, temp);
    }

    public ModelSort getDataById(int vId)
    {
        if (_dic.ContainsKey(vId))
        {
            return _dic[vId];
        }
        return null;
    }

    /// <summary>
    /// Scans every record with no early exit, so when several share a modeid, the last one the
    /// enumeration yields is returned. Returns null if none matches or the dictionary is empty.
    /// </summary>
    public ModelSort GetDataByModelId(string modelId)
    {
        ModelSort result = null;
        foreach (ModelSort temp in _dic.Values)
        {
            if (temp.modeid == modelId)
                result = temp;
        }
        return result;
    }
}
