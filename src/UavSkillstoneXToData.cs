using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV skill stone rows into a dictionary keyed by id and answers lookups by id.
/// </summary>
public class UavSkillstoneXToData : DataBasicXml
{
	private Dictionary<int, Uavskillstone> _dic;
	public UavSkillstoneXToData()
	{
		// Created before LoadXmlDataToDic because its OnParseElement callback stores into this
		// dictionary.
		_dic = new Dictionary<int, Uavskillstone>();
 		GetXmlFromPath("uavskillstone");
		LoadXmlDataToDic<Uavskillstone>(XmlsManager.Xml.uavskillstone, OnParseElement);
    }

	public Dictionary<int,Uavskillstone> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavskillstone em = elem as Uavskillstone;
		// A repeated id overwrites; the last row parsed wins.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Uavskillstone em = new Uavskillstone();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Uavskillstone GetDataByID(int ID)
	{
		// An unknown id returns null.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
