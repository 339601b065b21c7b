using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads raid monster rows into a dictionary keyed by id, exposed as lst, and looks them up by id.
/// </summary>
public class RaidmonsterXToData : DataBasicXml
{
	private Dictionary<int, Raidmonster> _lst;
	public RaidmonsterXToData()
	{
		_lst = new Dictionary<int, Raidmonster>();
		GetXmlFromPath("raidmonster");
		LoadXmlDataToDic<Raidmonster> (XmlsManager.Xml.raidmonster, OnParseElement);
	}

	public Dictionary<int, Raidmonster> lst
	{
		get {return _lst;}
	}

	protected override void OnParseElement (ScriptableBase elem)
	{
		Raidmonster em = elem as Raidmonster;
		// Dictionary.Add throws ArgumentException on a repeated id, so ids in this table must be
		// unique.
		_lst.Add (em.id, em);
	}

	protected override void dataToMyClass (XmlNode childxml)
	{
		Raidmonster em = new Raidmonster ();
		em.Parse (childxml);
		_lst.Add (em.id, em);
	}

	public Raidmonster GetDataById(int id)
	{
		Raidmonster re = null;
		// A missing id leaves re as null.
		if (_lst.ContainsKey (id)) 
		{
			re = _lst [id];
		}
		return re;
	}
}
