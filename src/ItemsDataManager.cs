/*
 * Keeps item records in memory with side indexes that group keys by a sort value for quick
 * per-group listing. Equipment and fits are keyed by the base id of their item data, so two items
 * sharing a base id occupy one slot and the later one wins. AddEquipItemData sends class type 9 to
 * the fit collections and all else to equipment, updating the matching group list; the Remove
 * methods take the same key and clear both the dictionary and the list. Props and debris follow an
 * add, look up and remove pattern, and adding a prop raises isRefreshPropList.
 */
using System;
using System.Collections.Generic;

public class ItemsDataManager
{
    /// <summary>
    /// Set to true by every AddPropItemData call; nothing in this class clears it.
    /// </summary>
    public bool isRefreshPropList;
    private Dictionary<int, DataItemForEquip> _equipDictionary = new Dictionary<int, DataItemForEquip>();
    private Dictionary<int, DataItemForDebeis> _debeisDictionary = new Dictionary<int, DataItemForDebeis>();
    private Dictionary<int, DataItemForProp> _propDictionary = new Dictionary<int, DataItemForProp>();
    /// <summary>
    /// Prop selection filled by GetFightReadyChooseItemList from _propDictionary records; it may
    /// hold a record more than once.
    /// </summary>
    private List<DataItemForProp> _propList = new List<DataItemForProp>();
    private Dictionary<int, DataItemForEquip> _fitDictionary = new Dictionary<int, DataItemForEquip>();
    /// <summary>
    /// Maps equipSoft to the base ids of equipment in that group, one entry per base id.
    /// </summary>
    private Dictionary<int, List<int>> EquipSortTypeDictionary = new Dictionary<int, List<int>>();
    /// <summary>
    /// Only class type 9 is ever written as a key here, holding fit base ids.
    /// </summary>
    private Dictionary<int, List<int>> FitSortTypeDictionary = new Dictionary<int, List<int>>();
    private Dictionary<int, List<int>> _debrisSortTypeDictionary = new Dictionary<int, List<int>>();

    #region
    /// <summary>
    /// These properties expose the live collections; edits made through them skip the group-list
    /// upkeep of the Add and Remove methods.
    /// </summary>
    public Dictionary<int, DataItemForEquip> equipDictionary
    {
        get { return _equipDictionary; }
    }
    public Dictionary<int, DataItemForDebeis> debeisDictionary
    {
        get { return _debeisDictionary; }
    }

    public Dictionary<int, DataItemForProp> propDictionary
    {
        get { return _propDictionary; }
    }
    public List<DataItemForProp> propList
    {
        get { return _propList;}
    }

    public Dictionary<int, DataItemForEquip> fitDictionary
    {
        get { return _fitDictionary; }
    }

    public Dictionary<int,List<int>> equipSortTypeDictionary
    {
        get { return EquipSortTypeDictionary; }
    }

    public Dictionary<int, List<int>> fitSortTypeDictionary
    {
        get { return FitSortTypeDictionary; }
    }

    public Dictionary<int, List<int>> debrisSortTypeDictionary
    {
        get { return _debrisSortTypeDictionary; }
    }
    #endregion

    //添加装备物品
    public void AddEquipItemData(DataItemForEquip vData)
    {
        // Both branches key by base id, so a second item with a known base id replaces the first
        // in its dictionary and is not listed again in its group.
        if (vData.baseItemData.classType == 9)
        {
            if (_fitDictionary.ContainsKey(vData.baseItemData.baseID))
            {
                _fitDictionary[vData.baseItemData.baseID] = vData;
            }
            else
            {
                _fitDictionary.Add(vData.baseItemData.baseID, vData);
            }

            List<int> vTempList = new List<int>();
            if (FitSortTypeDictionary.ContainsKey(vData.baseItemData.classType))
            {
                vTempList = FitSortTypeDictionary[vData.baseItemData.classType];
            }
            if (!vTempList.Contains(vData.baseItemData.baseID))
            {
                vTempList.Add(vData.baseItemData.baseID);
            }
            FitSortTypeDictionary[vData.baseItemData.classType] = vTempList;
        }
        else
        {
            if (_equipDictionary.ContainsKey(vData.baseItemData.baseID))
            {
                _equipDictionary[vData.baseItemData.baseID] = vData;
            }
            else
            {
                _equipDictionary.Add(vData.baseItemData.baseID, vData);
            }

            // Fetch-or-create followed by the write-back below registers a new list; an existing
            // list is the same reference, so the write-back changes nothing.
            List<int> vTempList = new List<int>();
            if (EquipSortTypeDictionary.ContainsKey(vData.equipSoft))
            {
                vTempList = EquipSortTypeDictionary[vData.equipSoft];
            }

            if (!vTempList.Contains(vData.baseItemData.baseID))
            {
                vTempList.Add(vData.baseItemData.baseID);
            }
            EquipSortTypeDictionary[vData.equipSoft] = vTempList;
        }
    }

    //根据物品id移除装备物品
    public void RemoveEquipItemDataByServerId(int vServerId)
    {
        // Expects a base id, since that is the key AddEquipItemData stores equipment under;
        // unknown keys are ignored, and a missing group is registered as an empty list.
        if (_equipDictionary.ContainsKey(vServerId))
        {
            List<int> vTempList = new List<int>();
            DataItemForEquip vItemForEquipData = _equipDictionary[vServerId];
            _equipDictionary.Remove(vServerId);

            if (EquipSortTypeDictionary.ContainsKey(vItemForEquipData.equipSoft))
            {
                vTempList = EquipSortTypeDictionary[vItemForEquipData.equipSoft];
            }

            if (vTempList.Contains(vItemForEquipData.baseItemData.baseID))
            {
                vTempList.Remove(vItemForEquipData.baseItemData.baseID);
            }

            EquipSortTypeDictionary[vItemForEquipData.equipSoft] = vTempList;
        }
    }

    //添加碎片物品
    public void AddDebrisItemData(DataItemForDebeis vData)
    {
        // Debris is keyed by id; a repeated id replaces the record and stays listed once in its
        // equipSoft group.
        if (_debeisDictionary.ContainsKey(vData.id))
        {
            _debeisDictionary[vData.id] = vData;
        }
        else
        {
            _debeisDictionary.Add(vData.id, vData);
        }

        List<int> vTempList = new List<int>();
        if (_debrisSortTypeDictionary.ContainsKey(vData.equipSoft))
        {
            vTempList = _debrisSortTypeDictionary[vData.equipSoft];
        }

        if (!vTempList.Contains(vData.id))
        {
            vTempList.Add(vData.id);
        }

        _debrisSortTypeDictionary[vData.equipSoft] = vTempList;
    }

    //根据碎片id移除碎片物品
    public void RemoveDebrisItemDataByServerId(int vDebrisId)
    {
        if (_debeisDictionary.ContainsKey(vDebrisId))
        {
            List<int> vTempList = new List<int>();
            DataItemForDebeis vItemForDebrisData = _debeisDictionary[vDebrisId];
            _debeisDictionary.Remove(vDebrisId);

            if (_debrisSortTypeDictionary.ContainsKey(vItemForDebrisData.equipSoft))
            {
                vTempList = _debrisSortTypeDictionary[vItemForDebrisData.equipSoft];
            }

            if (vTempList.Contains(vItemForDebrisData.id))
            {
                vTempList.Remove(vItemForDebrisData.id);
            }

            _debrisSortTypeDictionary[vItemForDebrisData.equipSoft] = vTempList;
        }
    }

    //添加道具物品
    public void AddPropItemData(DataItemForProp vData)
    {
        // Stores the record whatever its number, and raises isRefreshPropList on both inserts and
        // replacements.
        if (_propDictionary.ContainsKey(vData.id))
        {
            _propDictionary[vData.id] = vData;
        }
        else
        {
            _propDictionary.Add(vData.id, vData);
        }
        isRefreshPropList = true;
    }

    //根据id移除道具物品
    public void RemovePropItemDataByServerId(int vPropId)
    {
        // Unlike AddPropItemData, removal leaves isRefreshPropList unchanged.
        if (_propDictionary.ContainsKey(vPropId))
        {
            _propDictionary.Remove(vPropId);
        }
    }

    //根据装备类型查找装备
    public Dictionary<int, DataItemForEquip> GetEquipByType(int vType)
    {
        Dictionary<int, DataItemForEquip> vEquipDictionary = new Dictionary<int, DataItemForEquip>();

        if (!equipSortTypeDictionary.ContainsKey(vType))
        {
            return vEquipDictionary;
        }

        List<int> vQuipList = equipSortTypeDictionary[vType];
        if (vQuipList != null)
        {
            // Walks the group list from last to first, so group [5, 7, 9] adds 9, 7, then 5; every
            // listed base id must be a key of _equipDictionary, or the indexer throws.
            int vNumber = vQuipList.Count;
            while (--vNumber > (-1))
            {
                vEquipDictionary.Add(vQuipList[vNumber], _equipDictionary[vQuipList[vNumber]]);
            }
        }


        return vEquipDictionary;
    }

    //根据子类型查找装备
    public Dictionary<int, DataItemForEquip> GetEquipBySubClass(int subclass)
    {
        Dictionary<int, DataItemForEquip> vEquipDictionary = new Dictionary<int, DataItemForEquip>();
        DataItemForEquip vItemData = null;

        foreach (KeyValuePair<int, DataItemForEquip> vPair in _equipDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

            // Records with equipSoft above 2 are skipped before the subclass test, so only groups
            // 2 and below can match; results keep their base-id keys.
            if (vItemData.equipSoft > 2)
            { 
                continue; 
            }

            if (vItemData.baseItemData.subclass == subclass)
            {
                vEquipDictionary.Add(vPair.Key, vPair.Value);
            }
        }

        vItemData = null;

        return vEquipDictionary;
    }

    //查找配件
    public Dictionary<int, DataItemForEquip> GetFitByPosAndType(DataItemForEquip vData, int Type)
    {
        Dictionary<int, DataItemForEquip> vFitDictionary = new Dictionary<int, DataItemForEquip>();
        DataItemForEquip vItemData = null;
        foreach (KeyValuePair<int, DataItemForEquip> vPair in _fitDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

            // Keeps fits whose weaponsoft equals Type and whose subclass equals that of vData,
            // which must not be null.
            if (vItemData.baseItemData.weaponsoft == Type && vItemData.baseItemData.subclass == vData.baseItemData.subclass)
            {
                vFitDictionary.Add(vPair.Key, vPair.Value);
            }
        }

        vItemData = null;

        return vFitDictionary;
    }

    //根据子类型查找配件
    public Dictionary<int, DataItemForEquip> GetFitByType(int Type)
    {
        Dictionary<int, DataItemForEquip> vFitDictionary = new Dictionary<int, DataItemForEquip>();
        DataItemForEquip vItemData = null;

        foreach (KeyValuePair<int, DataItemForEquip> vPair in _fitDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

            if (vItemData.baseItemData.subclass == Type)
            {
                vFitDictionary.Add(vPair.Key, vPair.Value);
            }   
        }

        vItemData = null;

        return vFitDictionary;
    }

    //根据碎片类型查找碎片
    public Dictionary<int, DataItemForDebeis> GetFragmentByType(int vType)
    {
        Dictionary<int, DataItemForDebeis> vDebeisDictionary = new Dictionary<int, DataItemForDebeis>();

        if (!debrisSortTypeDictionary.ContainsKey(vType))
        {
            return vDebeisDictionary;
        }

        List<int> vDebeisList = debrisSortTypeDictionary[vType];
        if (vDebeisList != null)
        {
            // Same last-to-first expansion over debris groups; each listed id must be a key of
            // _debeisDictionary.
            int vNumber = vDebeisList.Count;
            while (--vNumber > (-1))
            {
                vDebeisDictionary.Add(vDebeisList[vNumber], _debeisDictionary[vDebeisList[vNumber]]);
            }
        }

        return vDebeisDictionary;
    }

    //根据装备id查找装备数据
    public DataItemForEquip GetCurClickEquipData(int vServerId)
    {
        // Despite the parameter name, the key looked up is a base id.
        if (_equipDictionary.ContainsKey(vServerId))
        {
            return _equipDictionary[vServerId];
        }
        return null;
    }

    //根据配件id查找配件数据
    public DataItemForEquip GetCurClickFitData(int vServerId)
    {
        if (_fitDictionary.ContainsKey(vServerId))
        {
            return _fitDictionary[vServerId];
        }
        return null;
    }

    //根据碎片id查找碎片数据
    public DataItemForDebeis GetCurClickFragmentData(int vFragmentId)
    {
        if (_debeisDictionary.ContainsKey(vFragmentId))
        {
            return _debeisDictionary[vFragmentId];
        }
        return null;
    }

    //根据道具id查找道具数据
    public DataItemForProp GetCurPropData(int vItemId)
    {
        if (_propDictionary.ContainsKey(vItemId))
        {
            return _propDictionary[vItemId];
        }
        return null;
    }

    public List<DataItemForProp> GetMateriaItemList()
    {
        List<DataItemForProp> vItemList = new List<DataItemForProp>();
    
        // Counts only biomaterial matches and stops scanning once five are collected.
        int vMinRow = 0;
        foreach (var item in _propDictionary)
        {
            int itemid =item.Value.baseItemData.baseID;
            if (XmlsManager.Inst._biomaterialXToData.JudgeIsBiomaterial(itemid))
            {
                vItemList.Add(item.Value);
                if (++vMinRow >= 5)
                {
                    break;
                }
            }
        }
        return vItemList;
    }
    //根据装备id查找配件数据
    public DataItemForEquip GetPartsByEquipData(int vServerId)
    {
        if (_equipDictionary.ContainsKey(vServerId))
        {
            return _equipDictionary[vServerId];
        }
        return null;
    }

    //根据枪口位置查找枪械
    public List<DataItemForEquip> GetEquipByWeaponPos(int weaponPos)
    {
        List<int> vWeaponIdList = new List<int>();
        // Returns null for an unknown group but an empty list for a known empty group.
        if (EquipSortTypeDictionary.ContainsKey(weaponPos))
        {
            vWeaponIdList = EquipSortTypeDictionary[weaponPos];
        }
        else
        {
            return null;
        }

        List<DataItemForEquip> vWeaponList = new List<DataItemForEquip>();
        DataItemForEquip vEquipData = null;
        for (int i = 0, vLen = vWeaponIdList.Count; i < vLen; i++)   //比对serverId得到具体数据条
        {
            // Keeps the group's order; a base id missing from _equipDictionary gives a null
            // element.
            vEquipData = GetCurClickEquipData(vWeaponIdList[i]);
            vWeaponList.Add(vEquipData);
        }

        vEquipData = null;

        return vWeaponList;
    }

    //根据装备id查找枪械配购
    public Dictionary<int, DataItemForEquip> GetEquipByWeaponFit(int vServerId)
    {
        Dictionary<int, DataItemForEquip> vEquipList = new Dictionary<int, DataItemForEquip>();
        DataItemForEquip vItemData = null;
        foreach (KeyValuePair<int, DataItemForEquip> vPair in _fitDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

            // Selects fits whose FittingID equals the given value, keyed by their base id.
            if (vItemData.FittingID == vServerId)
            {
                vEquipList.Add(vPair.Key, vPair.Value);
            }
        }

        vItemData = null;

        return vEquipList;
    }

    //查找是否有大师勋章
    public Dictionary<int,DataItemForProp> GetPropByFight()
    {
        Dictionary<int, DataItemForProp> vPropDictionary = new Dictionary<int, DataItemForProp>();
        DataItemForProp vItemData = null;
        foreach (KeyValuePair<int, DataItemForProp> vPair in _propDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

            // Keeps props with ClassType 8 and base subclass 5; keys come straight from
            // _propDictionary, so Add cannot meet a duplicate.
            if (vItemData.ClassType == 8
                && vItemData.baseItemData.subclass == 5)
            {
                vPropDictionary.Add(vPair.Key, vPair.Value);
            }
        }

        vItemData = null;

        return vPropDictionary;
    }

    //添加道具物品

    public void GetFightReadyChooseItemList(int vItemId)
    {
        // Appends without a duplicate check; unknown ids are ignored.
        if (_propDictionary.ContainsKey(vItemId))
        {
            _propList.Add(_propDictionary[vItemId]);
        }
    }

    //获取列表时先清空
    public void ClearLsit()
    {
        _propList.Clear();
    }

    
}
