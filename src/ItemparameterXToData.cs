/*
 * Loads the itemparameter table into a dictionary keyed by id and answers lookups by id. Both the
 * object callback and the XmlNode override fill the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ItemparameterXToData : DataBasicXml
{
	private Dictionary<int, Itemparameter> _dic;
	public ItemparameterXToData()
	{
		_dic = new Dictionary<int, Itemparameter>();
 		GetXmlFromPath("itemparameter");
		LoadXmlDataToDic<Itemparameter>(XmlsManager.Xml.itemparameter, OnParseElement);
    }

	public Dictionary<int,Itemparameter> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Itemparameter em = elem as Itemparameter;
		// Assignment through the indexer tolerates a repeated id, and the last row wins.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Itemparameter em = new Itemparameter();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Itemparameter GetDataByID(int ID)
	{
		// An unknown id returns null instead of throwing KeyNotFoundException.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
