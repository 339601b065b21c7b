/*
 * Loads the gungroup table into a dictionary keyed by slot id and answers lookups over it. It
 * looks rows up by id, by group plus weaponsoft, and maps a slot id to its weaponsoft or group.
 * Rows arrive through either OnParseElement or dataToMyClass. A later row with the same id
 * replaces the earlier one.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class GungroupXToData:DataBasicXml
{
    private Dictionary<int, Gungroup> _dic;

    /// <summary>
    /// The dictionary must exist before loading starts, because the parse callbacks write into it
    /// during LoadXmlDataToDic.
    /// </summary>
    public GungroupXToData()
    {
        _dic = new Dictionary<int, Gungroup>();
        GetXmlFromPath("gungroup");
        this.LoadXmlDataToDic<Gungroup>(XmlsManager.Xml.gungroup, this.OnParseElement);
    }

    public Dictionary<int, Gungroup> dic
    {
        get
        {
            return this._dic;
        }
    }

    /// <summary>
    /// The as cast gives null for an element that is not a Gungroup, and reading id from null then
    /// throws.
    /// </summary>
    protected override void OnParseElement(ScriptableBase elem)
    {
        Gungroup gunPos = elem as Gungroup;
        this._dic[gunPos.id] = gunPos;
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Gungroup temp = new Gungroup();
        temp.Parse(childxml);
        _dic[temp.id] = temp;
    }

    public Gungroup GetDataByID(int ID)
    {
        if (!_dic.ContainsKey(ID))
        {
            return null;
        }
        return dic[ID];
    }

    /// <summary>
    /// 获取当前武器在背包内的位置
    /// </summary>
    /// <param name="weapon"></param>
    /// <param name="weaponGrounp"></param>
    /// <returns></returns>
    public int GetPos(CSEquipData weapon, int weaponGrounp)
    {
        // Scans every row and returns the id of the first row whose group and weaponsoft both
        // match, or -1 if none does. When two rows match, which one comes back depends on the
        // dictionary's enumeration order.
        Dictionary<int, Gungroup>.ValueCollection.Enumerator enumerator = this._dic.Values.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Gungroup gun = enumerator.Current;
            if (gun.group == weaponGrounp && gun.weaponsoft == weapon.weaponsoft)
            {
                return gun.id;
            }
        }
        return -1;
    }

    /// <summary>
    /// A known serverId takes priority: its equipment's weaponsoft is returned and Pos is ignored.
    /// Otherwise the row whose id equals Pos supplies the value. The result is -1 when neither
    /// matches.
    /// </summary>
    public int GetWeaponsSoft(int serverId, int Pos)
    {
        CSEquipData equipData = ServerEquipData.Inst().GetCsEquipDataById(serverId);
        if (equipData != null)
        {
            return equipData.weaponsoft;
        }
        foreach (Gungroup gun in _dic.Values)
        {
            if (gun.id == Pos)
            {
                return gun.weaponsoft;
            }
        }
        return -1;
    }

    //根据格子ID找到组数
    public int GetWeaponTab(int Pos)
    {
        // Returns the group of the row whose id is Pos, or -1. Rows are stored under their own id,
        // so this gives the same result as a lookup by key.
        foreach (Gungroup gun in _dic.Values)
        {
            if (gun.id == Pos)
            {
                return gun.group;
            }
        }
        return -1;
    }
}
