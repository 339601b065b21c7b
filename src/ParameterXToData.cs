using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads the parameter table into a dictionary keyed by id and answers lookups by id. Both parse
/// paths share the dictionary.
/// </summary>
public class ParameterXToData : DataBasicXml
{
	private Dictionary<int, Parameter> _dic;
	public ParameterXToData()
	{
		_dic = new Dictionary<int, Parameter>();
 		GetXmlFromPath("parameter");
		LoadXmlDataToDic<Parameter>(XmlsManager.Xml.parameter, OnParseElement);
    }

	public Dictionary<int,Parameter> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Parameter em = elem as Parameter;
		// A repeated id replaces the earlier row instead of throwing.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Parameter em = new Parameter();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Parameter GetDataByID(int ID)
	{
		// An unknown id yields null.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
