using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads the wxconfig table into a dictionary keyed by id and answers lookups by id. Both parse
/// paths share the dictionary.
/// </summary>
public class WxConfigXToData : DataBasicXml
{
	private Dictionary<int, WxConfig> _dic;
	public WxConfigXToData()
	{
		_dic = new Dictionary<int, WxConfig>();
 		GetXmlFromPath("wxconfig");
		LoadXmlDataToDic<WxConfig>(XmlsManager.Xml.wxconfig, OnParseElement);
    }

	public Dictionary<int,WxConfig> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		WxConfig em = elem as WxConfig;
		// A repeated id replaces the earlier row.
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		WxConfig em = new WxConfig();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public WxConfig GetDataByID(int ID)
	{
		// An unknown id returns null rather than throwing.
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}
}
