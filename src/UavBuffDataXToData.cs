using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV buff rows into a private dictionary keyed by id, read through GetDataByID.
/// </summary>
public class UavBuffDataXToData : DataBasicXml
{
	/// <summary>
	/// Initialized at declaration so the callback passed to LoadXmlDataToDic always has a
	/// dictionary to add to.
	/// </summary>
	private Dictionary<int, Uavbuffdata> _dic = new Dictionary<int, Uavbuffdata>();
	/// <summary>  
	/// Initializes a new instance of the <see cref="UavBuffDataXToData"/> class.  
	/// </summary>  
	public UavBuffDataXToData()
	{
		GetXmlFromPath("uavbuffdata");

		LoadXmlDataToDic<Uavbuffdata>(XmlsManager.Xml.uavbuffdata, OnParseElement);
	} 

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavbuffdata  op = elem as Uavbuffdata;
		// Add throws ArgumentException when an id repeats.
		_dic.Add(op.id,op);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavbuffdata op = new Uavbuffdata();
		op.Parse(childxml);

		_dic.Add(op.id,op);
	}

	public Uavbuffdata GetDataByID(int ID)
	{
		// A missing id returns null.
		if(_dic.ContainsKey(ID)){
			return _dic[ID];
		}
		return null;
	}
}
