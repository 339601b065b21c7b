using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads socket error rows keyed by id. Lookups fall back to a default row stored under id -1.
/// </summary>
public class SocketErrorXToData : DataBasicXml
{
	private Dictionary<int, Socketerror> _dic;
	public SocketErrorXToData()
	{
		_dic = new Dictionary<int, Socketerror>();
		GetXmlFromPath("socketerror");
		LoadXmlDataToDic<Socketerror>(XmlsManager.Xml.socketerror, OnParseElement);
    }

	public Dictionary<int,Socketerror> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Socketerror em = elem as Socketerror;
		// A repeated id overwrites the earlier row.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Socketerror em = new Socketerror();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Socketerror GetDataByID(int ID)
	{
		// An unknown id returns the row with key -1. If the table has no -1 row, dic[-1] throws
		// KeyNotFoundException.
		if(!_dic.ContainsKey(ID))
		{
			return dic[-1];
		}
		return dic[ID];
	}
}
