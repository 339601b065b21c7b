using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV skill rows into a private dictionary keyed by id for lookup.
/// </summary>
public class UavSkillDataXToData : DataBasicXml
{
	private Dictionary<int, Uavskilldata> _dic = new Dictionary<int, Uavskilldata>();

	public UavSkillDataXToData()
	{
		GetXmlFromPath("uavskilldata");

		LoadXmlDataToDic<Uavskilldata>(XmlsManager.Xml.uavskilldata, OnParseElement);
	} 

	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavskilldata  op = elem as Uavskilldata;
		// A duplicate id throws ArgumentException from Add.
		_dic.Add(op.id,op);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Uavskilldata op = new Uavskilldata();
		op.Parse(childxml);

		_dic.Add(op.id,op);
	}

	public Uavskilldata GetDataByID(int ID)
	{
		// A missing id returns null.
		if(_dic.ContainsKey(ID)){
			return _dic[ID];
		}
		return null;
	}
}
