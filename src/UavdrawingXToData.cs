using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV drawing rows into a dictionary keyed by id and answers lookups by id.
/// </summary>
public class UavdrawingXToData : DataBasicXml
{
	private Dictionary<int, Uavdrawing> _dic;
	public UavdrawingXToData()
	{
		_dic = new Dictionary<int, Uavdrawing>();
 		GetXmlFromPath("uavdrawing");
		LoadXmlDataToDic<Uavdrawing>(XmlsManager.Xml.uavdrawing, OnParseElement);
    }

	public Dictionary<int,Uavdrawing> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavdrawing em = elem as Uavdrawing;
		// If elem is not a Uavdrawing, em is null and em.id throws.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Uavdrawing em = new Uavdrawing();
		em.Parse(childxml);
		
		// Indexer assignment keeps the last row for a repeated id.
		_dic[em.id] = em;
	}
	
	public Uavdrawing GetDataByID(int ID)
	{
		// A missing id returns null.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
