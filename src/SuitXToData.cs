using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads suit rows into a dictionary keyed by suitid and answers lookups by that key.
/// </summary>
public class SuitXToData : DataBasicXml
{
	private Dictionary<int, Suit> _dic;
	public SuitXToData()
	{
		_dic = new Dictionary<int, Suit>();
 		GetXmlFromPath("suit");
		LoadXmlDataToDic<Suit>(XmlsManager.Xml.suit, OnParseElement);
    }

	public Dictionary<int,Suit> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Suit em = elem as Suit;
		// The key is suitid, so GetDataByID expects a suitid, and a repeated suitid keeps the last
		// row.
		_dic[em.suitid] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Suit em = new Suit();
		em.Parse(childxml);
		
		_dic[em.suitid] = em;
	}
	
	public Suit GetDataByID(int ID)
	{
		// A missing key returns null.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
