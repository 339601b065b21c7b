/*
 * Loads buff records from the "buffdata" XML source and indexes each one twice: by id in a flat
 * dictionary, and by type and then id in a nested dictionary. Records arrive through either
 * OnParseElement or dataToMyClass, and both fill the two indexes the same way. An unknown id gives
 * null, and an unknown type gives a new empty dictionary.
 */
using System.Collections.Generic;
using System.Xml;

public class BuffdataToData:DataBasicXml
{
    private Dictionary<int, Buffdata> _list;
    private Dictionary<int, Dictionary<int, Buffdata>> typeList; 
    public BuffdataToData()
    {
        // Both dictionaries are created before loading starts because the parse callbacks write
        // into them.
        _list = new Dictionary<int, Buffdata>();
        typeList = new Dictionary<int, Dictionary<int, Buffdata>>();
        GetXmlFromPath("buffdata");
        LoadXmlDataToDic<Buffdata>(XmlsManager.Xml.buffdata, OnParseElement);
    }

    public Dictionary<int, Buffdata> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Buffdata data = (elem as Buffdata);
        // Dictionary.Add throws if two records share an id.
        _list.Add(data.id, data);
        if (!typeList.ContainsKey(data.type))
        {
            // The inner dictionary for a type is created the first time that type appears.
            typeList.Add(data.type,new Dictionary<int, Buffdata>());
        }
        typeList[data.type].Add(data.id, data);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Buffdata data = new Buffdata();
        data.Parse(childxml);
        _list.Add(data.id, data);
        if (!typeList.ContainsKey(data.type))
        {
            typeList.Add(data.type, new Dictionary<int, Buffdata>());
        }
        typeList[data.type].Add(data.id, data);
    }

    public Buffdata getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }

    public Dictionary<int,Buffdata> GetDictionaryData(int vType)
    {
        if (typeList.ContainsKey(vType))
        {
            return typeList[vType];
        }
        // A new empty dictionary is returned on each miss, so changing it never touches typeList.
        return new Dictionary<int, Buffdata>();
    }
}
