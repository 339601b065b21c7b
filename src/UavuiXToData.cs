using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV UI rows into a list that keeps every row and a dictionary that keeps one row per id
/// for lookup.
/// </summary>
public class UavuiXToData : DataBasicXml
{
	private List<Uavui> _list;
	private Dictionary<int, Uavui> _dic = new Dictionary<int, Uavui>();
	/// <summary>  
	/// Initializes a new instance of the <see cref="UavuiXToData"/> class.  
	/// </summary>  
	public UavuiXToData()
	{
		_list = new List<Uavui>();
		GetXmlFromPath("uavui");

		LoadXmlDataToDic<Uavui>(XmlsManager.Xml.uavui, OnParseElement);
	} 

	public List<Uavui> list 
	{
		get
		{
			return _list;
		}
	}

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavui  op = elem as Uavui;
		_list.Add (op);
		// Guarding with ContainsKey keeps the first row for each id and drops later duplicates
		// from the dictionary only. The list still holds them all.
		if(!_dic.ContainsKey(op.id))
		{
			_dic.Add(op.id,op);
		}
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavui op = new Uavui();
		op.Parse(childxml);
		_list.Add (op);
		if(!_dic.ContainsKey(op.id))
		{
			_dic.Add(op.id,op);
		}
	}

	public Uavui GetDataByID(int ID)
	{
		// With duplicate ids this returns the first-loaded row, not the last; an unknown id gives
		// null.
		if(_dic.ContainsKey(ID))
		{
			return _dic[ID];
		}
		return null;
	}
}
