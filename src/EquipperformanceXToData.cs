/*
 * Loads the equipperformance table into a dictionary keyed by id and answers lookups by id. Both
 * the object callback and the XmlNode override write into the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class EquipperformanceXToData : DataBasicXml
{
	private Dictionary<int, Equipperformance> _dic;
	public EquipperformanceXToData()
	{
		// The dictionary is created before LoadXmlDataToDic, because the OnParseElement callback
		// handed to it writes into the dictionary.
		_dic = new Dictionary<int, Equipperformance>();
 		GetXmlFromPath("equipperformance");
		LoadXmlDataToDic<Equipperformance>(XmlsManager.Xml.equipperformance, OnParseElement);
    }

	public Dictionary<int,Equipperformance> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Equipperformance em = elem as Equipperformance;
		// A duplicate id overwrites the earlier row.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Equipperformance em = new Equipperformance();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Equipperformance GetDataByID(int ID)
	{
		// A missing id returns null.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
