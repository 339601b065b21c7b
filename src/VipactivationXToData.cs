/*
 * Loads Vipactivation rows into a dictionary keyed by id and keeps Num equal to the number of rows
 * added.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class VipactivationXToData : DataBasicXml
{
    private Dictionary<int, Vipactivation> _list;
    /// <summary>
    /// Reassigned from _list.Count after each successful add; a repeated id makes Add throw before
    /// the count is refreshed.
    /// </summary>
    private int _num;
    public VipactivationXToData()
    {
        _list = new Dictionary<int, Vipactivation>();
        GetXmlFromPath("vipactivation");
        this.LoadXmlDataToDic<Vipactivation>(XmlsManager.Xml.vipactivation, OnParseElement);
    }

    public Dictionary<int, Vipactivation> list{get{return _list;}}
    public int Num { get { return _num; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Vipactivation tVipactivationData = elem as Vipactivation;
        _list.Add(tVipactivationData.id, tVipactivationData);
        _num = _list.Count;
    }

   protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Vipactivation tVipactivationData = new Vipactivation();
        tVipactivationData.Parse(childxml);
        _list.Add(tVipactivationData.id, tVipactivationData);
        _num = _list.Count;
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public Vipactivation GetDataById(int iId)
	{
		if (_list.ContainsKey(iId))
			return _list[iId];
		return null;
	}


}
