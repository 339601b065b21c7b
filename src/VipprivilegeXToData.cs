/*
 * Stores Vipprivilege rows twice, in load order in a list and by id in a dictionary, and records
 * the highest level. dataToMyClass parses a node and then hands it to OnParseElement, so every row
 * goes into both collections by the same path.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using UnityEngine;

public class VipprivilegeXToData : DataBasicXml
{
    private List<Vipprivilege> _list;

    private Dictionary<int, Vipprivilege> _dicList;

    private int _maxLevel;
    public VipprivilegeXToData()
    {
        _list = new List<Vipprivilege>();
        _dicList = new Dictionary<int, Vipprivilege>();
        GetXmlFromPath("vipprivilege");
        this.LoadXmlDataToDic<Vipprivilege>(XmlsManager.Xml.vipprivilege, OnParseElement);
    }

    public int MaxLevel { get { return _maxLevel; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Vipprivilege tVipprivilege = elem as Vipprivilege;
        // The dictionary add comes first, so a repeated id throws there and neither the list nor
        // MaxLevel receives the duplicate.
        _dicList.Add(tVipprivilege.id, tVipprivilege);
        
        _list.Add(tVipprivilege);
        // Rows loaded through dataToMyClass come here too, so both paths update MaxLevel.
        _maxLevel = Mathf.Max(_maxLevel, tVipprivilege.level);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Vipprivilege tVipprivilege = new Vipprivilege();
        tVipprivilege.Parse(childxml);
        OnParseElement(tVipprivilege);
    }

    public Vipprivilege GetDataById(int id)
    {
        if (_dicList.ContainsKey(id))
            return _dicList[id];
        return null;
    }

    /// <summary>
    /// Scans the values one by one; when several rows share a level, the first met in the
    /// dictionary's enumeration order wins, and no match gives null.
    /// </summary>
    public Vipprivilege GetDataByLevel(int level)
    {
        foreach (Vipprivilege data in _dicList.Values)
        {
            if (data.level == level)
            {
                return data;
            }
        }
        return null;
    }
}
