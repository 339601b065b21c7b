/*
 * Collects language entries into a list in arrival order and finds them by their key string. The
 * constructor calls only GetXmlFromPath. Entries are appended by OnParseElement or dataToMyClass.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LanguageXToData : DataBasicXml
{
	private List<LanguageScript> _list;
	public LanguageXToData()
	{
		_list = new List<LanguageScript>();
 		GetXmlFromPath("Language");
      }

	public List<LanguageScript> list 
	{
		get
		{
			return _list;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		LanguageScript em = elem as LanguageScript;
		_list.Add(em);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		LanguageScript em = new LanguageScript();
		em.Parse(childxml);
		
		_list.Add(em);
	}
	
	public LanguageScript GetLanguageDataByKey(string key)
	{
		LanguageScript md = null;
		// Linear scan that returns the first entry whose key matches. md is reset to null on each
		// miss, so it stays null when nothing matches or the list is empty.
		for(int i =0 ; i < _list.Count ; i ++ )
		{
			md = _list[i];
			if( md.key == key )
			{
				break;
			}
			else
			{
				md = null;
			}
		}
		return md;
	}
}
