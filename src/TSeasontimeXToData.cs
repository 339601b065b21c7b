/*
 * Keeps Tseasontime rows in a dictionary keyed by their qualifying value, filled from parsed
 * elements or from XML nodes, and looks them up with GetDataById.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class TSeasontimeXToData : DataBasicXml
{
    private Dictionary<int, Tseasontime> _list;
    public TSeasontimeXToData()
    {
        _list = new Dictionary<int, Tseasontime>();
        GetXmlFromPath("tseasontime");
        this.LoadXmlDataToDic<Tseasontime>(XmlsManager.Xml.tseasontime, OnParseElement);
    }

    public Dictionary<int, Tseasontime> list{get{return _list;}}

    protected override void OnParseElement(ScriptableBase elem)
    {
        Tseasontime tTseasontimeData = elem as Tseasontime;
        // Add throws here on a repeated qualifying value, while dataToMyClass below writes through
        // the indexer, so on that path the last row wins.
        _list.Add(tTseasontimeData.qualifying, tTseasontimeData);
    }

   protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Tseasontime tTseasontimeData = new Tseasontime();
        tTseasontimeData.Parse(childxml);
        _list[tTseasontimeData.qualifying] = tTseasontimeData;
    }

    public Tseasontime GetDataById(int vId)
	{
		if (_list.ContainsKey(vId))
			return _list[vId];
		return null;
	}


}
