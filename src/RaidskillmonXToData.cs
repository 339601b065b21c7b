using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads raid skill monster rows into a dictionary keyed by id, exposed as lst, with null-returning
/// lookups.
/// </summary>
public class RaidskillmonXToData : DataBasicXml
{
	private Dictionary<int, Raidskillmon> _lst;
	public RaidskillmonXToData()
	{
		_lst = new Dictionary<int, Raidskillmon>();
		GetXmlFromPath("raidskillmon");
		LoadXmlDataToDic<Raidskillmon> (XmlsManager.Xml.raidskillmon, OnParseElement);
	}

	public Dictionary<int, Raidskillmon> lst
	{
		get {return _lst;}
	}

	protected override void OnParseElement (ScriptableBase elem)
	{
		Raidskillmon em = elem as Raidskillmon;
		// Add rejects a duplicate id with ArgumentException, so each id may appear only once.
		_lst.Add (em.id, em);
	}

	protected override void dataToMyClass (XmlNode childxml)
	{
		Raidskillmon em = new Raidskillmon ();
		em.Parse (childxml);
		_lst.Add (em.id, em);
	}

	public Raidskillmon GetDataById(int id)
	{
		Raidskillmon re = null;
		// ContainsKey guards the indexer, so a missing id returns null rather than throwing.
		if (_lst.ContainsKey (id)) 
		{
			re = _lst [id];
		}
		return re;
	}
}
