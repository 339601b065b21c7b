/*
 * Loads "succinctprice" rows into SuccinctpriceData records keyed by a composite id made from the
 * type and the lock number. Each row's child elements are copied as strings and then the id is
 * built. SuccinctpriceXToData adds the record to one flat dictionary, which getDataById reads.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class SuccinctpriceData
{
    private XmlNode _xml;
    private string _id;
    private string _type;
    private string _lockNum;
    private string _diamonds;
    private string _gold;
    private string _materialId;
    private string _materialNum;

    public SuccinctpriceData(XmlNode vXml = null)
    {
        if (vXml == null)
            return;
        _xml = vXml;
        if (_xml.SelectSingleNode("type") != null)
        {
            _type = _xml.SelectSingleNode("type").InnerText;
        }
        if (_xml.SelectSingleNode("lockNum") != null)
        {
            _lockNum = _xml.SelectSingleNode("lockNum").InnerText;
        }
        if (_xml.SelectSingleNode("diamonds") != null)
        {
            _diamonds = _xml.SelectSingleNode("diamonds").InnerText;
        }
        if (_xml.SelectSingleNode("gold") != null)
        {
            _gold = _xml.SelectSingleNode("gold").InnerText;
        }
        if (_xml.SelectSingleNode("materialId") != null)
        {
            _materialId = _xml.SelectSingleNode("materialId").InnerText;
        }
        if (_xml.SelectSingleNode("materialNum") != null)
        {
            _materialNum = _xml.SelectSingleNode("materialNum").InnerText;
        }
        // The id is composed here rather than read from the XML: type "2" and lockNum "3" give
        // "2_3". A missing part concatenates as empty, so a row without lockNum gives "2_".
        _id = _type + "_" + _lockNum;
    }

    public string id{get{return _id;}}
    public string type{get{return _type;}}
    public string lockNum{get{return _lockNum;}}
    public string diamonds{get{return _diamonds;}}
    public string gold{get{return _gold;}}
    public string materialId{get{return _materialId;}}
    public string materialNum{get{return _materialNum;}}
}

public class SuccinctpriceXToData : DataBasicXml
{
    private Dictionary<string, SuccinctpriceData> _list;
    public SuccinctpriceXToData()
    {
        _list = new Dictionary<string, SuccinctpriceData>();
        GetXmlFromPath("succinctprice");
    }
     
    public Dictionary<string, SuccinctpriceData> list{get{return _list;}}

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        SuccinctpriceData tSuccinctpriceData = new SuccinctpriceData(childxml);
        // Two rows with the same type and lockNum produce the same id, and Add throws on the
        // second.
        _list.Add(tSuccinctpriceData.id, tSuccinctpriceData);
    }

    /// <summary>
    /// Callers must pass the composed "type_lockNum" form; any other key gives null.
    /// </summary>
    public SuccinctpriceData getDataById(string vId)
	{
		if (_list.ContainsKey(vId))
			return _list[vId];
		return null;
	}


}
