/*
 * Holds the skin table in a dictionary keyed by id. It is filled by OnParseElement and
 * dataToMyClass and read through GetSkinDataById.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using System.Xml;
using Logic;

public class SkinXToData : DataBasicXml
{
    #region field
    Dictionary<int, Skin> _lst;

    public Dictionary<int, Skin> lst { get { return _lst; } }

    #endregion


    #region Method


    public SkinXToData()
    {
        _lst = new Dictionary<int, Skin>();
		GetXmlFromPath("skin");
        LoadXmlDataToDic<Skin>(XmlsManager.Xml.skin, OnParseElement);
	}

    protected override void OnParseElement(ScriptableBase elem)
    {
        Skin rankdata = elem as Skin;
        // Both paths use Add, so a repeated skin id throws.
        _lst.Add(rankdata.id, rankdata);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        Skin rankdata = new Skin();
        rankdata.Parse(childxml);
        _lst.Add(rankdata.id, rankdata);
    }

    public Skin GetSkinDataById(int baseID)
    {
        // Returns null for an unknown id; the dictionary itself is exposed through lst.
        if (_lst.ContainsKey(baseID))
        {
            return _lst[baseID];
        }
        return null;
	}
	#endregion
}
