/*
 * Loads weaponsdata rows keyed by id and turns a row into the item objects other code uses. These
 * are a DataEquipItem built field by field, the row's baseData as it is, or a DataItemForEquip
 * that takes baseData and sets its range. Lookups go by id, or by picid through the private name
 * search.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

public class weaponsXToData : DataBasicXml
{
    private Dictionary<int, weaponsdata> _list;
    public weaponsXToData()
    {
        _list = new Dictionary<int, weaponsdata>();
        GetXmlFromPath("weapons");
        GetLocalDic();
    }

    public Dictionary<int, weaponsdata> list { get { return _list; } }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        weaponsdata tWeaponsData = new weaponsdata(childxml);
        // Writes through the indexer, so a later row with the same id replaces the earlier one.
        _list[tWeaponsData.id] = tWeaponsData;
    }

    public weaponsdata getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
            return _list[vId];
        return null;
    }

    /// <summary>
    /// Compares the name against picid and returns the first match in enumeration order, or null.
    /// </summary>
    private weaponsdata getDataByName(string name)
    {
        foreach (var key in _list)
        {
            if (key.Value.picid == name)
            {
                return key.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取人物数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public DataEquipItem getDataByIdToDataEquipItem(int vId)
    {
        weaponsdata tWeaponsData = getDataById(vId);
        if (tWeaponsData == null)
            return null;
        DataEquipItem tDataEquipItem = new DataEquipItem();
        tDataEquipItem.id = tWeaponsData.id;
        tDataEquipItem.baseItemData.faccuracy = tWeaponsData.faccuracy;
        // The stored clip count is maxclipnum multiplied by sclipbnum, so sclipbnum 30 and
        // maxclipnum 4 give 120; sclipbnum itself is copied unchanged.
        tDataEquipItem.baseItemData.maxclipnum = tWeaponsData.sclipbnum * tWeaponsData.maxclipnum;
        tDataEquipItem.baseItemData.sclipbnum = tWeaponsData.sclipbnum;
        tDataEquipItem.baseItemData.damage = tWeaponsData.damage;
        return tDataEquipItem;
    }

    /// <summary>
    /// Returns the row's baseData itself, or null for an unknown id.
    /// </summary>
    public DataItemBase getDataByXmlIdToDataBaseItem(int vId)
    {
        weaponsdata tWeaponsData = getDataById(vId);
        if (tWeaponsData == null)
            return null;
        return tWeaponsData.baseData;
    }

    /// <summary>
    /// 获取物品数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public DataItemForEquip getDataByXmlIdToDataEquipItem(int vId)
    {
        weaponsdata tWeaponsData = getDataById(vId);
        if (tWeaponsData == null)
            return null;
        return GetItemData(tWeaponsData);
    }

    public DataItemForEquip getDataByXmlIdToDataEquipItemByName(string name)
    {
        weaponsdata tWeaponsData = getDataByName(name);
        if (tWeaponsData == null)
            return null;
        return GetItemData(tWeaponsData);
    }

    /// <summary>
    /// Range is set from coeffRange on the baseItemData just assigned.
    /// </summary>
    private DataItemForEquip GetItemData(weaponsdata vData)
    {
        if (vData == null)
            return null;
        DataItemForEquip tDataItemForEquip = new DataItemForEquip();
        tDataItemForEquip.baseItemData = vData.baseData;
        tDataItemForEquip.baseItemData.range = vData.coeffRange;
        return tDataItemForEquip;
    }

    public void GetLocalDic()
    {
        foreach (var data in list.Values)
        {
        }
    }
}
