/*
 * Loads the globalpay table into a dictionary keyed by id and answers lookups by id. Rows from
 * either parse path land in the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class GlobalpayXToData : DataBasicXml
{
	private Dictionary<int, Globalpay> _dic;
	public GlobalpayXToData()
	{
		_dic = new Dictionary<int, Globalpay>();
 		GetXmlFromPath("globalpay");
		LoadXmlDataToDic<Globalpay>(XmlsManager.Xml.globalpay, OnParseElement);
    }

	public Dictionary<int,Globalpay> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		// If elem is not a Globalpay, the as-cast gives null and reading em.id throws
		// NullReferenceException.
		Globalpay em = elem as Globalpay;
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Globalpay em = new Globalpay();
		em.Parse(childxml);
		
		// A duplicate id keeps the last row parsed.
		_dic[em.id] = em;
	}
	
	public Globalpay GetDataByID(int ID)
	{
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
