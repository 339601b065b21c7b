/*
 * Loads "succinct" rows into SuccinctData records and files them in a two-level lookup, first by
 * id and then by step. SuccinctData copies the text of each known child element as a raw string.
 * SuccinctXToData's dataToMyClass builds one record per row node and adds it under its id and
 * step, and getDataById reads it back by the same two keys.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

/// <summary>
/// Every value is kept as the text of its element and nothing is converted to a number, so callers
/// parse values themselves.
/// </summary>
public class SuccinctData
{
    private XmlNode _xml;
    private string _id;
    private string _name;
    private string _step;
    private string _comProbability;
    private string _senProbability;
    private string _minValue;
    private string _maxValue;
    

    public SuccinctData(XmlNode vXml = null)
    {
        // With no node, all fields stay null, and so does any field whose element is missing.
        if (vXml == null)
            return;
        _xml = vXml;
        if (_xml.SelectSingleNode("id") != null)
        {
            _id = _xml.SelectSingleNode("id").InnerText;
        }
        if (_xml.SelectSingleNode("name") != null)
        {
            _name = _xml.SelectSingleNode("name").InnerText;
        }
        if (_xml.SelectSingleNode("step") != null)
        {
            _step = _xml.SelectSingleNode("step").InnerText;
        }
        if (_xml.SelectSingleNode("comProbability") != null)
        {
            _comProbability = _xml.SelectSingleNode("comProbability").InnerText;
        }
        if (_xml.SelectSingleNode("senProbability") != null)
        {
            _senProbability = _xml.SelectSingleNode("senProbability").InnerText;
        }
        if (_xml.SelectSingleNode("minValue") != null)
        {
            _minValue = _xml.SelectSingleNode("minValue").InnerText;
        }
        if (_xml.SelectSingleNode("maxValue") != null)
        {
            _maxValue = _xml.SelectSingleNode("maxValue").InnerText;
        }
    }

    public string id{get{return _id;}}
    public string name{get{return _name;}}
    public string step{get{return _step;}}
    public string comProbability{get{return _comProbability;}}
    public string senProbability{get{return _senProbability;}}
    public string minValue{get{return _minValue;}}
    public string maxValue{get{return _maxValue;}}
    
}

public class SuccinctXToData : DataBasicXml
{
    /// <summary>
    /// The outer key is the row's id and the inner key is its step, so one id can hold several
    /// steps.
    /// </summary>
    private Dictionary<string, Dictionary<string,SuccinctData>> _list;
    public SuccinctXToData()
    {
        _list = new Dictionary<string, Dictionary<string,SuccinctData>>();
        GetXmlFromPath("succinct");
    }
     
    public Dictionary<string, Dictionary<string,SuccinctData>> list{get{return _list;}}

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        SuccinctData tSuccinctData = new SuccinctData(childxml);
        // The inner dictionary is created the first time an id is seen; a second row with the same
        // id and step makes Add throw.
        if (!_list.ContainsKey(tSuccinctData.id))
        {
            _list.Add(tSuccinctData.id, new Dictionary<string, SuccinctData>());
        }
        _list[tSuccinctData.id].Add(tSuccinctData.step, tSuccinctData);
    }

    /// <summary>
    /// The step defaults to "1"; an unknown id or step gives null.
    /// </summary>
    public SuccinctData getDataById(string vId, string vStep = "1")
	{
		if (_list.ContainsKey(vId) && _list[vId].ContainsKey(vStep))
			return _list[vId][vStep];
		return null;
	}


}
