/*
 * Loads the "country" table into a dictionary keyed by Country.id and looks countries up by id.
 * The constructor creates the dictionary before loading, because both parse callbacks write into
 * it.
 */
using System.Collections.Generic;
using System.Xml;
public class CountryXToData: DataBasicXml
{
    private Dictionary<int, Country> _dic;
    public CountryXToData()
    {
        _dic = new Dictionary<int, Country>();
        GetXmlFromPath("country");
        LoadXmlDataToDic<Country>(XmlsManager.Xml.country, OnParseElement);
    }
    public Dictionary<int, Country> dic
    {
        get { return _dic; }
    }
    protected override void OnParseElement(ScriptableBase elem)
    {
        var m_data = elem as Country;
        // Rows with the same id overwrite each other, so the last one loaded wins. An elem that is
        // not a Country throws NullReferenceException here.
        _dic[m_data.id] = m_data;
    }
    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Country m_data = new Country();
        m_data.Parse(childxml);
        _dic[m_data.id] = m_data;
    }
	/// <summary>
	/// Returns the entry for ID when present, even if that stored value is null. Otherwise it falls
	/// back to the first non-null value in dictionary enumeration order, which Dictionary does not
	/// guarantee. For example, with ids 1 and 2 stored, GetDataByID(5) returns one of them. An
	/// empty dictionary returns null.
	/// </summary>
	public Country GetDataByID(int ID)
	{
        Country m_country=null;
        if (_dic.ContainsKey(ID))
        {
            m_country = dic[ID];
        }
        else
        {
            foreach (Country m_item in _dic.Values)
            {
                if (m_item != null)
                {
                    m_country = m_item;
                    break;
                }
            }
        }
		return m_country;
	}
}
