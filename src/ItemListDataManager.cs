/*
 * Keeps item records in memory, keyed by id, with side indexes that group ids by a sort value so a
 * view can list one group quickly. AddEquipItemData sends each equipment record by class type into
 * the fit, portrait or equipment dictionaries and keeps the matching group list in step. The
 * Remove methods undo both the dictionary entry and its group entry. Debris and props follow the
 * same add, look up and remove pattern. Queries either scan a dictionary or expand a group list
 * back into records. A separate prop list is built by clearing it and then adding chosen props one
 * at a time.
 */
using System;
using System.Collections.Generic;

public class ItemListDataManager
{
    public bool isRefreshPropList;
    private Dictionary<int, DataItemForEquip> _equipDictionary = new Dictionary<int, DataItemForEquip>();
    private Dictionary<int, DataItemForDebeis> _debeisDictionary = new Dictionary<int, DataItemForDebeis>();
    private Dictionary<int, DataItemForProp> _propDictionary = new Dictionary<int, DataItemForProp>();
    /// <summary>
    /// Ordered selection of props filled by GetFightReadyChooseItemList; it holds the same record
    /// references stored in _propDictionary and may hold one record more than once.
    /// </summary>
    private List<DataItemForProp> _propList = new List<DataItemForProp>();
    private Dictionary<int, DataItemForEquip> _fitDictionary = new Dictionary<int, DataItemForEquip>();
    /// <summary>
    /// Maps an equipSoft value to the server ids of equipment in that group; ids enter only through
    /// AddEquipItemData and only while surplusTime is positive or -1.
    /// </summary>
    private Dictionary<int, List<int>> EquipSortTypeDictionary = new Dictionary<int, List<int>>();
    /// <summary>
    /// Only class type 9 records are ever added here, so 9 is the only key this class writes,
    /// holding fit server ids.
    /// </summary>
    private Dictionary<int, List<int>> FitSortTypeDictionary = new Dictionary<int, List<int>>();
    /// <summary>
    /// Maps a debris equipSoft value to the debris ids in that group, each id listed once.
    /// </summary>
    private Dictionary<int, List<int>> _debrisSortTypeDictionary = new Dictionary<int, List<int>>();
    /// <summary>
    /// Portraits keyed by serverId when they come through AddEquipItemData, but by id when they
    /// come through AddPortraitData.
    /// </summary>
    private Dictionary<int,DataItemForEquip> _portraitDictionary = new Dictionary<int, DataItemForEquip>();
    /// <summary>
    /// Holds the most recently added portrait for each base id; a later portrait with the same base
    /// id replaces the earlier one here.
    /// </summary>
    private Dictionary<int, DataItemForEquip> _portraitByBaseIdDictionary = new Dictionary<int, DataItemForEquip>();


    #region
    /// <summary>
    /// These properties hand out the live collections, so edits made through them skip the
    /// group-list upkeep done by the Add and Remove methods.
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
        get { return _propList; }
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

    public Dictionary<int,DataItemForEquip> portraitDictionary
    {
        get { return _portraitDictionary; }
    }
    public Dictionary<int, DataItemForEquip> portraitByBaseIdDictionary
    {
        get { return _portraitByBaseIdDictionary; }
    }

    #endregion

    //添加装备物品
    public void AddEquipItemData(DataItemForEquip vData)
    {
        // Class type 9 goes to the fit collections, 12 to the portrait collections and everything
        // else to equipment; all three key by serverId, so a repeated serverId updates in place.
        if (vData.baseItemData.classType == 9)
        {
            if (_fitDictionary.ContainsKey(vData.serverId))
            {
                _fitDictionary[vData.serverId] = vData;
            }
            else
            {
                _fitDictionary.Add(vData.serverId, vData);
            }

            // Fetch-or-create followed by the write-back below registers a newly created list; for
            // an existing list the write-back stores the same reference again.
            List<int> vTempList = new List<int>();
            if (FitSortTypeDictionary.ContainsKey(vData.baseItemData.classType))
            {
                vTempList = FitSortTypeDictionary[vData.baseItemData.classType];
            }
            if (!vTempList.Contains(vData.serverId))
            {
                vTempList.Add(vData.serverId);
            }
            FitSortTypeDictionary[vData.baseItemData.classType] = vTempList;
        }
        else if (vData.baseItemData.classType == 12)
        {
            // A known serverId updates both portrait maps; a new one is added by serverId and
            // replaces any earlier portrait sharing its base id.
            if (_portraitDictionary.ContainsKey(vData.serverId))
            {
                _portraitDictionary[vData.serverId] = vData;
                _portraitByBaseIdDictionary[vData.baseItemData.baseID] = vData;
            }
            else
            {
                _portraitDictionary.Add(vData.serverId, vData);

                if (_portraitByBaseIdDictionary.ContainsKey(vData.baseItemData.baseID))
                {
                    _portraitByBaseIdDictionary[vData.baseItemData.baseID] = vData;
                }
                else
                {
                    _portraitByBaseIdDictionary.Add(vData.baseItemData.baseID, vData);
                }
            }

            // Posted on every portrait add or update, not only for new serverIds.
            ReceiveNotify.AddMessage(18201);
        }
        else
        {
            if (_equipDictionary.ContainsKey(vData.serverId))
            {
                // A surplusTime of 0 on a known item removes it from equipment and from its group
                // list instead of storing the update.
                if (vData.surplusTime == 0)
                {
                    _equipDictionary.Remove(vData.serverId);

                    // This removes the expired server id from the type list, which is filled with
                    // serverId.
                    if ((EquipSortTypeDictionary.ContainsKey(vData.equipSoft))
                        && (EquipSortTypeDictionary[vData.equipSoft].Contains(vData.serverId)))
                    {
                        EquipSortTypeDictionary[vData.equipSoft].Remove(vData.serverId);
                    }
                }
                else
                {
                    _equipDictionary[vData.serverId] = vData;
                }

                // Only first-time serverIds are flagged new; any later update, including an
                // expiry, clears the flag.
                vData.isNew = false;
            }
            else
            {
                // A new serverId is stored whatever its surplusTime, so a record arriving with 0
                // sits in the dictionary but, by the check below, in no group list.
                _equipDictionary.Add(vData.serverId, vData);
                vData.isNew = true;
            }

            List<int> vTempList = new List<int>();
            if (EquipSortTypeDictionary.ContainsKey(vData.equipSoft))
            {
                vTempList = EquipSortTypeDictionary[vData.equipSoft];
            }

            if (!vTempList.Contains(vData.serverId))
            {
                // Only positive or -1 surplusTime earns a group entry. Example: an expiring update
                // with 0 is skipped here, yet the write-back below still creates an empty list for
                // its equipSoft if none existed.
                if (vData.surplusTime > 0||vData.surplusTime==-1)
                {
                    vTempList.Add(vData.serverId);
                }
            }
            EquipSortTypeDictionary[vData.equipSoft] = vTempList;
        }
    }

    //根据物品id移除装备物品
    public void RemoveEquipItemDataByServerId(int vServerId)
    {
        // Unknown ids are ignored. The group is found through the stored record's equipSoft, and a
        // missing group is registered as an empty list on write-back; fit and portrait entries are
        // not touched.
        if (_equipDictionary.ContainsKey(vServerId))
        {
            List<int> vTempList = new List<int>();
            DataItemForEquip vItemForEquipData = _equipDictionary[vServerId];
            _equipDictionary.Remove(vServerId);

            if (EquipSortTypeDictionary.ContainsKey(vItemForEquipData.equipSoft))
            {
                vTempList = EquipSortTypeDictionary[vItemForEquipData.equipSoft];
            }

            if (vTempList.Contains(vItemForEquipData.serverId))
            {
                vTempList.Remove(vItemForEquipData.serverId);
            }

            EquipSortTypeDictionary[vItemForEquipData.equipSoft] = vTempList;
        }
    }

  

    //添加碎片物品
    public void AddDebrisItemData(DataItemForDebeis vData)
    {
        // Debris is keyed by id; a repeated id replaces the record and, through the Contains check
        // below, stays listed once in its equipSoft group.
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
        // Drops the record, then its id from the group named by the stored record's equipSoft;
        // unknown ids are ignored.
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
        // Records with number 0 or below are ignored, and an existing entry for that id is left as
        // it was rather than removed.
        if (vData.number > 0)
        {
            if (_propDictionary.ContainsKey(vData.id))
            {
                _propDictionary[vData.id] = vData;
            }
            else
            {
                _propDictionary.Add(vData.id, vData);
            }
        }
    }

    //根据id查询道具物品数据
    public DataItemForProp GetPropItemData(int itemid)
    {
        if (_propDictionary.ContainsKey(itemid))
        {
            return _propDictionary[itemid];
        }
        return null;
    }

    //根据id移除道具物品
    public void RemovePropItemDataByServerId(int vPropId)
    {
        if (_propDictionary.ContainsKey(vPropId))
        {
            _propDictionary.Remove(vPropId);
        }
    }

    //根据装备类型查找装备
    public Dictionary<int, DataItemForEquip> GetEquipByType(int vType)
    {
        Dictionary<int, DataItemForEquip> vEquipDictionary = new Dictionary<int, DataItemForEquip>();

        // A group never seen yields an empty dictionary, not null.
        if (!equipSortTypeDictionary.ContainsKey(vType))
        {
            return vEquipDictionary;
        }

        List<int> vQuipList = equipSortTypeDictionary[vType];
        if (vQuipList != null)
        {
            // Walks the group list from last to first, so group [5, 7, 9] adds 9, then 7, then 5.
            // Every listed id must still be a key of _equipDictionary, or the indexer throws.
            int vNumber = vQuipList.Count;
            while (--vNumber > (-1))
            {
                vEquipDictionary.Add(vQuipList[vNumber], _equipDictionary[vQuipList[vNumber]]);
            }
        }


        return vEquipDictionary;
    }

    //根据子类型查找枪械类装备（父类型1为枪械类）
    public List<DataItemForEquip> GetEquipBySubClass(int subclass)
    {
        // Scans all equipment in enumeration order, skipping null records, and keeps class type 1
        // records whose subclass matches.
        List<DataItemForEquip> vEquipDictionary = new List<DataItemForEquip>();
        DataItemForEquip vItemData = null;

        foreach (KeyValuePair<int, DataItemForEquip> vPair in _equipDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

            if (vItemData.baseItemData.subclass == subclass && vItemData.baseItemData.classType == 1)
            {
                vEquipDictionary.Add(vPair.Value);
            }
        }

        vItemData = null;

        return vEquipDictionary;
    }

    //查询枪械类与对应配购件数据列表
    public Dictionary<int, DataItemForEquip> GetFitByPosAndType(DataItemForEquip vData, int Type)
    {
        // Keeps fits whose weaponsoft equals Type and whose subclass equals that of vData, which
        // must not be null; results are keyed by serverId.
        Dictionary<int, DataItemForEquip> vFitDictionary = new Dictionary<int, DataItemForEquip>();
        DataItemForEquip vItemData = null;
        foreach (KeyValuePair<int, DataItemForEquip> vPair in _fitDictionary)
        {
            vItemData = vPair.Value;
            if (null == vItemData)
            {
                continue;
            }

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

        // Filters fits on subclass alone, keeping their serverId keys.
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
            // Same last-to-first expansion as GetEquipByType, over debris groups; each listed id
            // must be a key of _debeisDictionary.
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
        if (_equipDictionary.ContainsKey(vServerId))
        {
            return _equipDictionary[vServerId];
        }
        return null;
    }

    //根据装备baseid查找装备数据
    public DataItemForEquip GetCurClickEquipDataByBaseId(int vBaseId)
    {
        // Linear scan returning the first equipment whose base id matches, in enumeration order,
        // or null when none does.
        DataItemForEquip data = null;

        foreach(var vEquipData in _equipDictionary.Values)
        {
            if(vEquipData != null && vEquipData.baseItemData.baseID == vBaseId)
            {
                data = vEquipData;
                break;
            }
        }

        return data;
    }

    //根据gunXmlId查找枪械数据
    public DataItemForEquip GetEquipByXml(int vGunXmlId, int vPart)
    {
        DataItemForEquip vGunData = null;
        // Only part values of 1 or below trigger a lookup in the weapons table; any higher value
        // returns null.
        if (vPart <= 1)
        {
            vGunData = XmlsManager.Inst._weaponsData.getDataByXmlIdToDataEquipItem(vGunXmlId);
        }
        return vGunData;
    }

    public int[] GetEquipData()
    {
        // Fills at most two slots with serverIds in enumeration order; the break after the second
        // write keeps the index inside the array. Example: one item gives [id, 0], none gives [0,
        // 0].
        int[] vIds = new int[2];
        int vNum = 0;
        foreach (DataItemForEquip equip in _equipDictionary.Values)
        {
            vIds[vNum] = equip.serverId;
            if (vNum == 1) break;
            vNum++;
        }

        return vIds;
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

    /// <summary>
    /// Returns the first five biomaterials among the props, in enumeration order. E.g. with 8 props
    /// of which only the 6th is a material, the result is that one.
    /// </summary>
    public List<DataItemForProp> GetMateriaItemList()
    {
        List<DataItemForProp> vItemList = new List<DataItemForProp>();
    
        // Counts only matches, so non-materials never use up the limit of five.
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
        // Same lookup as GetCurClickEquipData, returning the equipment record itself.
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
        // Returns null for an unknown group but an empty list for a known empty group, so callers
        // must handle both.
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
            // Keeps the group's order; an id no longer in _equipDictionary gives a null element
            // rather than being dropped.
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

            // Selects fits whose FittingID equals the given serverId, keyed by their own serverId.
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

            // Keeps props whose own ClassType is 8 and whose base subclass is 5; the result is
            // empty when none qualify.
            if (vItemData.ClassType == 8
                && vItemData.baseItemData.subclass == 5
                && !vPropDictionary.ContainsKey(vPair.Key))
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
        // Appends without a duplicate check, so calling twice with one id lists the record twice;
        // unknown ids are ignored.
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

    public void RemovePropListById(int vItemId)
    {
        // The indexer throws KeyNotFoundException for an id missing from _propDictionary;
        // List.Remove then drops only the first matching element.
        _propList.Remove(_propDictionary[vItemId]);
    }

    #region 肖像

    //添加肖像
    public void AddPortraitData(DataItemForEquip vData)
    {
        // Accepts only records whose current number is positive and keys them by id, not serverId;
        // _portraitByBaseIdDictionary is not updated here.
        if (vData.curItemData.number > 0)
        {
            //add to portrait dicitionary
            if (_portraitDictionary.ContainsKey(vData.id))
            {
                _portraitDictionary[vData.id] = vData;
            }
            else
            {
                _portraitDictionary.Add(vData.id, vData);
            }
        }
    }

    #endregion
}
