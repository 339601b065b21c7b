/*
 * Stores weapon upgrade rows keyed by level rather than by id. OnParseElement and dataToMyClass
 * both add to the same dictionary.
 */
using System.Collections.Generic;
using System.Xml;

// 按等级存放的武器升级数据
public class WeaponupXToData : DataBasicXml
{
    private Dictionary<int, Weaponup> _list;

    public WeaponupXToData()
    {
        _list = new Dictionary<int, Weaponup>();
        GetXmlFromPath("weaponup");
        LoadXmlDataToDic<Weaponup>(XmlsManager.Xml.weaponup, new Callback<Weaponup>(OnParseElement));
    }

    public Dictionary<int, Weaponup> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Weaponup temp = elem as Weaponup;
        _list.Add(temp.level, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Weaponup temp = new Weaponup();
        temp.Parse(childxml);
        // Two rows with the same level make Add throw ArgumentException.
        _list.Add(temp.level, temp);
    }

    /// <summary>
    /// vId is looked up as a level key, and an unknown level returns null.
    /// </summary>
    public Weaponup getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
