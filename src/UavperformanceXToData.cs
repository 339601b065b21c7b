using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV performance rows into an ordered list for enumeration and a dictionary keyed by id for
/// lookup. Both collections are filled together by each parse path.
/// </summary>
public class UavperformanceXToData : DataBasicXml
{
	private List<Uavperformance> _list;
	private Dictionary<int, Uavperformance> _dic = new Dictionary<int, Uavperformance>();
	/// <summary>  
	/// Initializes a new instance of the <see cref="UavperformanceXToData"/> class.  
	/// </summary>  
	public UavperformanceXToData()
	{
		_list = new List<Uavperformance>();
		GetXmlFromPath("uavperformance");

		LoadXmlDataToDic<Uavperformance>(XmlsManager.Xml.uavperformance, OnParseElement);
	}

	public List<Uavperformance> list 
	{
		get
		{
			return _list;
		}
	}

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavperformance  op = elem as Uavperformance;
		// List first, then dictionary. On a repeated id the list keeps the extra row before Add
		// throws ArgumentException.
		_list.Add (op);
		_dic.Add(op.id,op);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavperformance op = new Uavperformance();
		op.Parse(childxml);
		_list.Add (op);
		_dic.Add(op.id,op);
	}

	public Uavperformance GetDataByID(int ID)
	{
		// Lookup goes through the dictionary, so it does not scan the list; an unknown id gives
		// null.
		if(_dic.ContainsKey(ID))
		{
			return _dic[ID];
		}
		return null;
	}
}
