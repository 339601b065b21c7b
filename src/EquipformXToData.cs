/*
 * Loads the equipform table into a dictionary keyed by id and answers lookups by id. Rows can
 * arrive as already-parsed objects through OnParseElement or as XML nodes through dataToMyClass,
 * and both paths store into the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class EquipformXToData : DataBasicXml
{
	private Dictionary<int, Equipform> _dic;
	public EquipformXToData()
	{
		_dic = new Dictionary<int, Equipform>();
 		GetXmlFromPath("equipform");
		LoadXmlDataToDic<Equipform>(XmlsManager.Xml.equipform, OnParseElement);
    }

	public Dictionary<int,Equipform> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Equipform em = elem as Equipform;
		// Indexer assignment means a later row with the same id replaces the earlier one rather
		// than throwing.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Equipform em = new Equipform();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Equipform GetDataByID(int ID)
	{
		// An unknown id yields null, so callers must null-check.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
