/*
 * Loads two config XML tables into dictionaries: corps expansion rows keyed by expand and corps
 * info rows keyed by level. Each table is filled by the OnParseElement callback during
 * construction and also by the dataToMyClass override, which parses a raw XmlNode. Both paths use
 * Dictionary.Add, so a key seen twice throws ArgumentException. DataBase supplies virtual defaults
 * of false and 0.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class CorpsexpansionXToData : DataBasicXml 
{ 
    private Dictionary<int, Corpsexpansion> _table;
	
	public CorpsexpansionXToData() 
	{ 
		// Created before loading, because the parse callbacks add to it during the constructor.
		_table = new Dictionary<int, Corpsexpansion>(); 
        GetXmlFromPath("corpsexpansion"); 
        LoadXmlDataToDic<Corpsexpansion>(XmlsManager.Xml.corpsexpansion, OnParseElement);
    }
    public Dictionary<int, Corpsexpansion> Table { get { return _table; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        // The as cast gives null for an element of another type, and reading expand then throws
        // NullReferenceException.
        Corpsexpansion dateElement = elem as Corpsexpansion; 
        _table.Add(dateElement.expand, dateElement);
    }
	
	protected override void dataToMyClass(XmlNode childxml){	
			base.dataToMyClass(childxml); 	
	    	Corpsexpansion myData = new Corpsexpansion();
			myData.Parse(childxml); 
     		_table.Add (myData.expand, myData);	
  }
} 

public class CorpsinfoXToData : DataBasicXml 
{ 
    private Dictionary<int, Corpsinfo> _table;
	
	public CorpsinfoXToData() 
	{ 
		_table = new Dictionary<int, Corpsinfo>(); 
        GetXmlFromPath("corpsinfo"); 
        LoadXmlDataToDic<Corpsinfo>(XmlsManager.Xml.corpsinfo, OnParseElement);
    }
    public Dictionary<int, Corpsinfo> Table { get { return _table; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Corpsinfo dateElement = elem as Corpsinfo; 
        _table.Add(dateElement.level, dateElement);
    }
	
	protected override void dataToMyClass(XmlNode childxml){	
			base.dataToMyClass(childxml); 	
	    	Corpsinfo myData = new Corpsinfo();
			myData.Parse(childxml); 
     		_table.Add (myData.level, myData);	
  }
	
	public Corpsinfo GetGuildLevelData(int level)
	{
		// Returns null for a level with no row.
		if(_table.ContainsKey(level))
		{
			return _table[level];
		}
		return null;
	}
} 

public class DataBase
{
    public virtual bool ShowState()
    {
        return false;
    }

    public virtual int GetId()
    {
        return 0;
    }
}
