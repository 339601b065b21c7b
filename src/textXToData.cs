/*
 * Reads rows into testdata records that hold name and id as strings, and keeps them in a list in
 * arrival order, duplicates included.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class testdata
{
    private XmlNode _xml;
    private string _name = string.Empty;
    private string _id = string.Empty;
    

    /// <summary>
    /// Missing elements, or no node at all, leave name and id as empty strings rather than null.
    /// </summary>
    public testdata(XmlNode vXml = null)
    {
        if (vXml == null)
            return;
        _xml = vXml;
        if (_xml.SelectSingleNode("name") != null)
        {
            _name = _xml.SelectSingleNode("name").InnerText;
        }
        if (_xml.SelectSingleNode("id") != null)
        {
            _id = _xml.SelectSingleNode("id").InnerText;
        }
    }

    public string id{get{return _id;}}
    public string name{get{return _name;}}
    
}

public class textXToData : DataBasicXml
{
    private List<testdata> _list;
    public textXToData()
    {
        _list = new List<testdata>();
        GetXmlFromPath("vip");
    }
     
    public List<testdata> list{get{return _list;}}

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        testdata tTestData = new testdata(childxml);
        _list.Add(tTestData);
    }

}
