/*
 * Loads Taskreward rows into a dictionary keyed by id, from parsed elements or from XML nodes, and
 * returns them by id.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class TaskrewardXToData : DataBasicXml
{
    private Dictionary<int, Taskreward> _list;
    public TaskrewardXToData()
    {
        _list = new Dictionary<int, Taskreward>();
        GetXmlFromPath("taskreward");
        this.LoadXmlDataToDic<Taskreward>(XmlsManager.Xml.taskreward, OnParseElement);
    }

    public Dictionary<int, Taskreward> list{get{return _list;}}

    protected override void OnParseElement(ScriptableBase elem)
    {
        Taskreward tTaskrewardData = elem as Taskreward;
        // Both handlers use Add, so a repeated id throws rather than replacing the first row.
        _list.Add(tTaskrewardData.id, tTaskrewardData);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Taskreward tTaskrewardData = new Taskreward();
        tTaskrewardData.Parse(childxml);
        _list.Add(tTaskrewardData.id, tTaskrewardData);
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public Taskreward getDataById(int vId)
	{
		if (_list.ContainsKey(vId))
			return _list[vId];
		return null;
	}


}
