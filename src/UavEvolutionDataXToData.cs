using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV evolution rows into a private dictionary keyed by id and serves them through
/// GetDataByID.
/// </summary>
public class UavEvolutionDataXToData : DataBasicXml
{
	/// <summary>
	/// Created at declaration so it exists before the constructor body starts loading.
	/// </summary>
	private Dictionary<int, Uavevolution> _dic = new Dictionary<int, Uavevolution>();
	/// <summary>  
	/// Initializes a new instance of the <see cref="UavEvolutionDataXToData"/> class.  
	/// </summary>  
	public UavEvolutionDataXToData()
	{
		GetXmlFromPath("uavevolution");

		LoadXmlDataToDic<Uavevolution>(XmlsManager.Xml.uavevolution, OnParseElement);
	} 

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavevolution  op = elem as Uavevolution;
		// Add requires unique ids and throws ArgumentException on a repeat.
		_dic.Add(op.id,op);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavevolution op = new Uavevolution();
		op.Parse(childxml);

		_dic.Add(op.id,op);
	}

	public Uavevolution GetDataByID(int ID)
	{
		// An absent id returns null.
		if(_dic.ContainsKey(ID)){
			return _dic[ID];
		}
		return null;
	}
}
