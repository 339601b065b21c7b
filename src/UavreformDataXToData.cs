using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV reform rows into a list in load order. Lookup by id is a linear search over that list.
/// </summary>
public class UavreformDataXToData : DataBasicXml
{
	private List<Uavreform> _list;
	/// <summary>  
	/// Initializes a new instance of the <see cref="UavreformDataXToData"/> class.  
	/// </summary>  
	public UavreformDataXToData()
	{
		_list = new List<Uavreform>();
		GetXmlFromPath("uavreform");

		LoadXmlDataToDic<Uavreform>(XmlsManager.Xml.uavreform, OnParseElement);
	}

	public List<Uavreform> list 
	{
		get
		{
			return _list;
		}
	}

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavreform  op = elem as Uavreform;
		// No id index is kept, so repeated ids are all stored.
		_list.Add (op);

	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavreform op = new Uavreform();
		op.Parse(childxml);
		_list.Add (op);

	}

	public Uavreform GetDataByID(int ID)
	{
		// Returns the first row whose id matches, so the earliest-loaded of any duplicates wins.
		// It returns null when nothing matches or the list is empty.
		for(int i = 0; i < _list.Count; i ++)
		{
			if(_list[i].id == ID)
			{
				return _list[i];
			}
		}
		return null;
	}
}
