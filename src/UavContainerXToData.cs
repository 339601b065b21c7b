using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV container rows into both a list, kept in load order, and a dictionary keyed by id. The
/// list serves enumeration and the dictionary serves lookup by id.
/// </summary>
public class UavContainerXToData : DataBasicXml
{
	private List<Uavcontainer> _list;
	private Dictionary<int, Uavcontainer> _dic = new Dictionary<int, Uavcontainer>();
	/// <summary>  
	/// Initializes a new instance of the <see cref="UavContainerXToData"/> class.  
	/// </summary>  
	public UavContainerXToData()
	{
		_list = new List<Uavcontainer>();
		GetXmlFromPath("uavcontainer");

		LoadXmlDataToDic<Uavcontainer>(XmlsManager.Xml.uavcontainer, OnParseElement);
	}

	public List<Uavcontainer> list 
	{
		get
		{
			return _list;
		}
	}

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavcontainer  op = elem as Uavcontainer;
		// The row goes into the list before the dictionary. With a repeated id the list still
		// gains the row, and then Add throws ArgumentException.
		_list.Add (op);
		_dic.Add(op.id,op);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavcontainer op = new Uavcontainer();
		op.Parse(childxml);
		_list.Add (op);
		_dic.Add(op.id,op);
	}

	public Uavcontainer GetDataByID(int ID)
	{
		// Uses the dictionary, so lookup cost does not grow with the list; an unknown id returns
		// null.
		if(_dic.ContainsKey(ID)){
			return _dic[ID];
		}
		return null;
	}
}
