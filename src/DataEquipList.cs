/*
 * Keeps the player's weapon loadouts as lists of equipment server ids keyed by loadout number, a
 * battle snapshot of them in BattleWeaponCache, and a dictionary of pre-fight items keyed by item
 * id. GetValue fills WeaponsDictionary, and SetPreWpDic copies it into PreWeaponsDictionary.
 * _select names the loadout that the getters and checks read. Before a battle,
 * BattleSelectWeaponByMode runs the loadouts through CheckCondition and fixes _select. It then has
 * the cache copy WeaponsDictionary and builds FightWeaponsList from the cached loadout. Slot 6 of
 * a loadout is what GetDefaultUavId and GetUavList read, and UavSelect's player-level gate decides
 * which ids are blanked or dropped.
 */
using System.Collections;
using System.Collections.Generic;
using Combat;
using Combat.Enum;
using UnityEngine;

public class DataEquipList
{
    /// <summary>
    /// Maps a loadout number to the server ids in its slots; GetValue appends to these lists in
    /// call order.
    /// </summary>
    private Dictionary<int, List<int>> WeaponsDictionary = new Dictionary<int, List<int>>();
    /// <summary>
    /// Snapshot filled by SetPreWpDic; it holds separate list instances, so later GetValue calls do
    /// not change it.
    /// </summary>
    private Dictionary<int, List<int>> PreWeaponsDictionary = new Dictionary<int, List<int>>();
    public int curSecletedKey;

    /// <summary>
    /// Replaced wholesale by SetFightReadyWeaponsListAndThrow with the cached ids that UavSelect
    /// did not reject.
    /// </summary>
    private List<int> FightWeaponsList = new List<int>();
    /// <summary>
    /// Entry Index-1 holds 1 when loadout slot Index is open, as read by SelectWeaponsIsUnlock.
    /// </summary>
    public int[] weaponOpenArray = new int[8];

    public bool m_IsRefresh;
    /// <summary>
    /// Pre-fight items keyed by Item.id; adding an id that is already present replaces the stored
    /// item.
    /// </summary>
    private Dictionary<int, Item> _fightItemDic = new Dictionary<int, Item>();

    public BattleWeaponCache weaponCache = new BattleWeaponCache();

    public int CurSecletedKey
    {
        get { return curSecletedKey; }
        set { curSecletedKey = value; }
    }

    public Dictionary<int, List<int>> weaponsDictionary { get { return WeaponsDictionary; } }

    public List<int> fighteWeaponsLiset { get { return FightWeaponsList; } }

    public Dictionary<int, Item> FightItemDic { get { return _fightItemDic; } }

    /// <summary>
    /// Set by SetFightReadyWeaponsListAndThrow when the cached loadout holds enough pieces of one
    /// suit.
    /// </summary>
    bool _isSuit = false;
    /// <summary>
    /// Loadout key used by the getters below and rewritten by CheckWeaponCanEnterFight; a value of
    /// -1 makes that method fall back to the first qualifying loadout.
    /// </summary>
    int _select = 0;

    int _curselect = 0;

    public int Select
    {
        set
        {
            _select = value;
        }
        get { return _select; }
    }

    public int curSelect
    {
        set
        {
            _curselect = value;
        }
        get { return _curselect; }
    }

    public bool isSuit
    {
        get { return _isSuit; }
    }

    /// <summary>
    /// Copies every key that has at least one entry into fresh lists; keys whose list is empty are
    /// not carried over, so GetPreWeaponsList returns null for them.
    /// </summary>
    public void SetPreWpDic()
    {
        PreWeaponsDictionary.Clear();
        foreach (int key in WeaponsDictionary.Keys)
        {
            foreach (int value in WeaponsDictionary[key])
            {
                if (!PreWeaponsDictionary.ContainsKey(key))
                {
                    PreWeaponsDictionary.Add(key, new List<int>());
                }
                PreWeaponsDictionary[key].Add(value);
            }
        }
    }

    /// <summary>
    /// Appends one server id to loadout vKey, creating the list on first use; when loadout 7
    /// reaches its fifth entry, UpdateHead reads index 4 to set the player icon.
    /// </summary>
    public void GetValue(int vKey, int value)
    {
        if (!WeaponsDictionary.ContainsKey(vKey))
        {
            WeaponsDictionary.Add(vKey, new List<int>() { });
        }
        WeaponsDictionary[vKey].Add(value);
        if (vKey == 7 && WeaponsDictionary[vKey].Count == 5)
        {
            UpdateHead();
        }
    }

    /// <summary>
    /// Index is 1-based: Index 1 reads weaponOpenArray[0], and any Index of 8 or more returns false
    /// without reading the array.
    /// </summary>
    public bool SelectWeaponsIsUnlock(int Index)
    {
        if (Index < 8)
        {
            return weaponOpenArray[Index - 1] == 1 ? true : false;
        }
        return false;
    }

    /// <summary>
    /// Returns the live list for _select, so edits by the caller change WeaponsDictionary; an
    /// unknown key yields a new list of seven zeros instead.
    /// </summary>
    public List<int> getplayerSelectWeapons()
    {
        if (WeaponsDictionary.ContainsKey(_select))
        {
            return this.GetWeaponsList(_select);
        }
        else
        {
            List<int> TmpWeaponItemIdList = new List<int>();
            TmpWeaponItemIdList.Add(0);
            TmpWeaponItemIdList.Add(0);
            TmpWeaponItemIdList.Add(0);
            TmpWeaponItemIdList.Add(0);
            TmpWeaponItemIdList.Add(0);
            TmpWeaponItemIdList.Add(0);
            TmpWeaponItemIdList.Add(0);
            return TmpWeaponItemIdList;
        }
    }

    /// <summary>
    /// Reads loadout 7 through the GameProData singleton's equipList; the icon becomes the xml id
    /// of the equipment at index 4, or 0 when the list is missing or that server id is not in
    /// ServerDataDic.
    /// </summary>
    private void UpdateHead()
    {
        List<int> indexList = GameProData.Inst().equipList.GetWeaponsList(7);
        int icon = 0;
        if (indexList != null)
        {
            int sid = indexList[4];
            if (ServerEquipData.Inst().ServerDataDic.ContainsKey(sid))
            {
                //装备填头像
                icon = ServerEquipData.Inst().ServerDataDic[sid].vXmlId;
            }
        }
        GameProData.Inst().player.me.icon = icon;
    }

    /// <summary>
    /// Returns the snapshot list itself, or null when SetPreWpDic copied nothing for vKey.
    /// </summary>
    public List<int> GetPreWeaponsList(int vKey, bool isBattle = true)
    {
        if (PreWeaponsDictionary != null)
        {
            if (!PreWeaponsDictionary.ContainsKey(vKey))
            {
                return null;
            }
            return PreWeaponsDictionary[vKey];
        }
        return null;
    }

    /// <summary>
    /// Returns the live list for vKey, or null when it is absent, never an empty placeholder.
    /// </summary>
    public List<int> GetWeaponsList(int vKey, bool isBattle = true)
    {
        if (!WeaponsDictionary.ContainsKey(vKey))
        {
            return null;
        }
        return WeaponsDictionary[vKey];
    }

    /// <summary>
    /// Scans all slots but the last, so with seven slots indices 0 to 5 are tried and slot 6 is
    /// skipped; returns the xml id of the first slot that resolves in ServerEquipData, else 0.
    /// </summary>
    public int GetDefaultEquipId()
    {
        if (weaponsDictionary.ContainsKey(_select))
        {
            List<int> listIds = weaponsDictionary[_select];
            for (int i = 0, count = listIds.Count - 1; i < count; i++)
            {
                if (ServerEquipData.Inst().GetCsEquipDataById(listIds[i]) != null)
                {
                    return ServerEquipData.Inst().GetCsEquipDataById(listIds[i]).vXmlId;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Needs at least seven slots in the selected loadout; returns the resolved data for slot 6, or
    /// null when the loadout is shorter or missing or that id is unknown.
    /// </summary>
    public CSEquipData GetDefaultUavId()
    {
        if (weaponsDictionary.ContainsKey(_select) && weaponsDictionary[_select].Count > 6)
        {

            int id = weaponsDictionary[_select][6];
            CSEquipData savedata = ServerEquipData.Inst().GetCsEquipDataById(id);
            if (savedata != null)
            {
                return savedata;
            }
        }
        return null;
    }

    /// <summary>
    /// Collects slot 6 of at most seven loadouts in the dictionary's enumeration order, not by key;
    /// each list must have at least seven entries or the indexing throws, and unused array cells
    /// stay 0.
    /// </summary>
    public int[] GetUavList()
    {
        int[] uavList = new int[7];
        int i = 0;
        foreach ( List<int> list in weaponsDictionary.Values)
        {
            if (i >= 7)
                break;
            uavList[i] = list[6];
            i++;
        }
        return uavList;
    }

    /// <summary>
    /// Returns the first nonzero value from GetUavList, or 0 when every collected slot 6 is 0.
    /// </summary>
    public int GetCurUavID()
    {
        int uavID = 0;
        int[]uavList = GetUavList();
        for (int i = 0;i< uavList.Length;i++)
        {
            if(uavList[i] != 0)
            {
                uavID = uavList[i];
                break;
            }
        }
        return uavID;
    }
    /// <summary>
    /// Reads loadout vKey from weaponCache, so BattleWeaponCache.Copy or OnGuideWponPackeChange
    /// must have run first. Ids that resolve to an equip container are grouped by suit id, and
    /// _isSuit turns true once any group reaches that suit's num. Example: with num 3, three cached
    /// pieces set it and two leave it false.
    /// </summary>
    public void SetFightReadyWeaponsListAndThrow(int vKey, int vMode, bool isBattle = true)
    {
        Dictionary<int, List<int>> dic = new Dictionary<int, List<int>>(2);
        _isSuit = false;
        List<int> tempUavList = new List<int>();
        if (weaponCache.weaponsDic.ContainsKey(vKey))
        {
            for (int i = 0; i < weaponCache.weaponsDic[vKey].Count; i++)
            {
                CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(weaponCache.weaponsDic[vKey][i]);
                if (data != null)
                {
                    Equipcontainer edc = EquipTool.GetEquipcontainerDataByID(data.vXmlId);
                    if (edc != null)
                    {
                        if (!dic.ContainsKey(edc.Suitid))
                        {
                            dic.Add(edc.Suitid, new List<int>(4));//装备套装，套装成员
                        }
                        dic[edc.Suitid].Add(weaponCache.weaponsDic[vKey][i]);
                    }
                }
                // Runs for every cached id even when data is null; each id UavSelect does not
                // reject ends up in FightWeaponsList.
                if (UavSelect(weaponCache.weaponsDic[vKey][i]))
                {
                    tempUavList.Add(weaponCache.weaponsDic[vKey][i]);
                }
            }
        }
        IDictionaryEnumerator enumerator = dic.GetEnumerator();
        while (enumerator.MoveNext()) //进入战斗的武器中，有套装，则要算额外伤害
        {
            Suit suit = Combat.VirtualData.Inst.suit.GetDataByID((int)enumerator.Key);
            if (suit != null && suit.num <= ((List<int>)enumerator.Value).Count)
            {
                _isSuit = true;
            }
        }
        FightWeaponsList = tempUavList;
    } 

    
    /// <summary>
    /// Returns false only when the id belongs to one of the three listed xml ids and the player's
    /// level is below num[0] of parameter row 126, 127 or 128 respectively; unknown ids and all
    /// other equipment pass. Example: if row 126 holds 20, a level 15 player is refused 7010101.
    /// </summary>
    public bool UavSelect(int ServerId)
    {
        foreach (CSEquipData csdata in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (csdata.ServerId == ServerId)
            {
                if (csdata.vXmlId == 7010101 || csdata.vXmlId == 7030101 || csdata.vXmlId == 7020101)
                {
                    int level = 0;
                    if (csdata.vXmlId == 7010101)
                    {
                        level = (int)VirtualData.Inst.parameter.GetDataByID(126).num[0];
                    }
                    else if (csdata.vXmlId == 7030101)
                    {
                        level = (int)VirtualData.Inst.parameter.GetDataByID(127).num[0];
                    }
                    else if (csdata.vXmlId == 7020101)
                    {
                        level = (int)VirtualData.Inst.parameter.GetDataByID(128).num[0];
                    }

                    if (GameProData.Inst().player.me.level < level)
                    {
                        return false;
                    }
                }
            }
        }
        return true;

    }

    /// <summary>
    /// Indexes cache loadout 4 directly, so this throws KeyNotFoundException after Clear;
    /// getEquipCopyList returns null in that case instead.
    /// </summary>
    public List<int> getEquipsIDlist()
    {
        return weaponCache.weaponsDic[4];
    }

    /// <summary>
    /// Same direct lookup on cache loadout 3, which throws when the cache has no such key.
    /// </summary>
    public List<int> getProtective()
    {
        return weaponCache.weaponsDic[3];
    }

    public List<int> getEquipCopyList()
    {
        if (weaponCache.weaponsDic.ContainsKey(4))
        {
            return weaponCache.weaponsDic[4];
        }
        return null;
    }

    /// <summary>
    /// Returns the first loadout key whose list contains the id, in enumeration order; 100 is the
    /// not-found result.
    /// </summary>
    public int CheckIsInWeapons(int vServerId)
    {
        foreach (int key in WeaponsDictionary.Keys)
        {
            if (WeaponsDictionary[key].Contains(vServerId))
            {
                return key;
            }
        }
        return 100;
    }

    /// <summary>
    /// Empties the live loadouts; PreWeaponsDictionary and weaponCache keep their contents.
    /// </summary>
    public void RemoveCheckIsInWeapons()
    {
        if (WeaponsDictionary.Count >= 0)
        {
            WeaponsDictionary.Clear();
        }
    }

    /// <summary>
    /// Keeps Select when it names a qualifying loadout, otherwise falls back to the first
    /// qualifying key in enumeration order and writes it to _select. Example: Select 3 with
    /// qualifying keys {0, 2} becomes 0. Returns null and leaves _select unchanged when nothing
    /// qualifies.
    /// </summary>
    public Dictionary<int, int[]> CheckWeaponCanEnterFight(int type = 0, bool isBattle = false)
    {
        Dictionary<int, int[]> targetDic = new Dictionary<int, int[]>();
        targetDic = CheckCondition(new int[] { type }, isBattle);
        if (targetDic == null)
        {
            return null;
        }
        int key = Select;
        if (key == -1 || !targetDic.ContainsKey(key))
        {
            foreach (int keys in targetDic.Keys)
            {
                key = keys;
                break;
            }
        }
        _select = key;
        return targetDic;
    }

    /// <summary>
    /// Indexes loadouts by 0 through Count-1, so keys must be contiguous from 0, as
    /// OnGuideWponPackeChange builds them. A loadout qualifies when any slot is EQUIP data that
    /// passes the mode filter and has weaponsoft Main, Melee, Secondary or Throw. Returns copies of
    /// the qualifying lists, or null instead of an empty dictionary.
    /// </summary>
    public Dictionary<int, int[]> CheckCondition(int[] type, bool isBattle = false)
    {
        Dictionary<int, int[]> targetDic = new Dictionary<int, int[]>();
        // Battle mode checks the cached snapshot and resolves ids through EquipTool; otherwise it
        // checks the live loadouts through ServerEquipData.
        Dictionary<int, List<int>> weaponsDic = isBattle ? weaponCache.weaponsDic : WeaponsDictionary;

        int count = weaponsDic.Count;
        for (int i = 0; i < count; i++)
        {
            List<int> list = weaponsDic[i];
            int len = list.Count;
            bool flag = false;
            for (int j = 0; j < len; j++)
            {
                CSEquipData data = isBattle ? EquipTool.GetCSEquipDataByServerID(list[j]) : GetCSEquipDataByServerID(list[j]);
                if (data == null)
                {
                    continue;
                }
                if (data.type == CUSTOMTYPE.EQUIP)
                {
                    Equipui ui = EquipTool.GetEquipuiDataByEquip(data.vXmlId);
                    if (type == null || GetMatchingEquipModeLimiting(ref type, ui))
                    {
                        WponSoft softType = (WponSoft)(ui.weaponsoft);
                        if (softType == WponSoft.Main || softType == WponSoft.Melee || softType == WponSoft.Secondary || softType == WponSoft.Throw)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            if (flag)
            {
                targetDic.Add(i, weaponsDic[i].ToArray());
            }
        }
        return targetDic.Count <= 0 ? null : targetDic;
    }

    /// <param name="limit"> 0-手枪  1-步枪  2-C4  3-刀 0-0手枪 106-107突击狙击 106->10601--106 107->10701--107</param>
    bool GetMatchingEquipModeLimiting(ref int[] limit, Equipui ui)
    {
        // An empty limit array skips the loop and returns false.
        int limitCount = limit.Length;
        int category = 0;
        int subclass = 0;
        for (int i = 0; i < limitCount; i++)
        {
            // The limit splits into category = limit / 100 and subclass = the remainder: 106 gives
            // category 1 and subclass 6, which matches equipment with weaponsoft 1 and subclass 6,
            // 17 or 19.
            category = limit[0] / 100;
            subclass = limit[0] - (limit[0] / 100) * 100;
            // A limit of 0 accepts everything except weaponsoft 4.
            if (limit[0] == 0)//手枪的情况
            {
                if (ui.weaponsoft == 4)
                {
                    return false;
                }
                return true;
            }
            if (ui.weaponsoft == category)
            {
                if (ui.subclass == subclass || ui.subclass == 17 || ui.subclass == 19)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private CSEquipData GetCSEquipDataByServerID(int serverID)
    {
        return ServerEquipData.Inst().GetCsEquipDataById(serverID);
    }

    /// <summary>
    /// Replaces an item with the same id instead of throwing on the duplicate.
    /// </summary>
    public void addFightbeforeItem(Item data)
    {
        if (_fightItemDic.ContainsKey(data.id))
        {
            _fightItemDic[data.id] = data;
        }
        else
        {
            _fightItemDic.Add(data.id, data);
        }
    }

    /// <summary>
    /// Looks the id up in the item table; ids with no entry are ignored.
    /// </summary>
    public void addFightbeforeItem(int ItemId)
    {
        Item item = XmlsManager.Inst.item.GetItemDataById(ItemId);
        if (item != null)
        {
            addFightbeforeItem(item);
        }
    }

    public void Remove(int itemID)
    {
        if (_fightItemDic.ContainsKey(itemID))
        {
            _fightItemDic.Remove(itemID);
        }
    }

    /// <summary>
    /// Runs the mode filter, which may change Select, then snapshots the live loadouts into the
    /// GameProData singleton's weaponCache before SetFightReadyWeaponsListAndThrow reads the chosen
    /// loadout; nothing happens when no loadout qualifies.
    /// </summary>
    public void BattleSelectWeaponByMode(int ModeId = 0)
    {
        if (CheckWeaponCanEnterFight(ModeId, false) != null)
        {
            GameProData.Inst().equipList.weaponCache.Copy();
            int key = Select;
            SetFightReadyWeaponsListAndThrow(key, ModeId, false);
        }
    }

    /// <summary>
    /// Battle-time copy of the loadouts and equipment data, either taken from the live data by Copy
    /// or built as a fixed guide loadout by OnGuideWponPackeChange.
    /// </summary>
    public class BattleWeaponCache
    {
        public bool isGuide = false;
        /// <summary>
        /// Same key and slot layout as WeaponsDictionary, except that Copy writes -1 for ids
        /// UavSelect rejects.
        /// </summary>
        public Dictionary<int, List<int>> weaponsDic = new Dictionary<int, List<int>>();
        public Dictionary<int, CSEquipData> equipDic = new Dictionary<int, CSEquipData>();

        public Dictionary<int, CSEquipData> equipDictionary
        {
            get { return equipDic; }
        }

        /// <summary>
        /// Uses guide 34's des as six comma-separated xml ids when it splits into exactly six
        /// parts, else the built-in six; a non-numeric part makes int.Parse throw. Rebuilds
        /// loadouts 0 to 6 with placeholder server ids 100001, 100002, 100004 and 200001, 200002,
        /// 200004 in loadouts 0 and 1, mapped in that order to guideList entries 0 to 5.
        /// </summary>
        public void OnGuideWponPackeChange()
        {
            GuideConfig guideConfig = XmlsManager.Inst._guideXToData.GetGuideData(34);
            List<string> guideList = new List<string>();
            bool hasGuide = true;
            if (guideConfig != null)
            {
                string[] array = guideConfig.des.Split(',');
                if (array.Length == 6)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        guideList.Add(array[i]);
                        Debug.Log(">>>>>>>>>>" + array[i]);
                    }
                    hasGuide = false;
                }
                else
                {
                    hasGuide = true;
                }
            }
            // Also reached when guide 34 is missing.
            if (hasGuide)
            {
                guideList.Add("1030215");
                guideList.Add("1010309");
                guideList.Add("3010101");
                guideList.Add("1030901");
                guideList.Add("1010315");
                guideList.Add("3010101");
            }


            weaponsDic.Clear();
            equipDic.Clear();

            //主武器
            List<int> tempData = new List<int>();
            tempData.Add(100001);
            tempData.Add(100002);
            tempData.Add(0);
            tempData.Add(100004);
            tempData.Add(0);
            tempData.Add(0);
            tempData.Add(0);
            weaponsDic.Add(0, tempData);
            //副武器
            tempData = new List<int>();
            tempData.Add(200001);
            tempData.Add(200002);
            tempData.Add(0);
            tempData.Add(200004);
            tempData.Add(0);
            tempData.Add(0);
            tempData.Add(0);
            weaponsDic.Add(1, tempData);
            weaponsDic.Add(2, new List<int> { 0, 0, 0, 0, 0, 0, 0 });
            weaponsDic.Add(3, new List<int> { 0, 0, 0, 0 });
            weaponsDic.Add(4, new List<int> { 0, 0, 0, 0 });
            weaponsDic.Add(5, new List<int> { 0, 0, 0, 0 });
            weaponsDic.Add(6, new List<int> { 0, 0, 0, 0 });


            // Marks the cache as holding the guide loadout; Copy and Clear leave this flag as it
            // is.
            isGuide = true;
            CSEquipData item = new CSEquipData();
            item.ServerId = 100001;
            item.type = CUSTOMTYPE.EQUIP;
            item.vType = 1;
            item.vXmlId = int.Parse(guideList[0]);
            equipDic.Add(100001, item);
            item = new CSEquipData();
            item.ServerId = 100002;
            item.type = CUSTOMTYPE.EQUIP;
            item.vXmlId = int.Parse(guideList[1]);
            equipDic.Add(100002, item);
            item = new CSEquipData();
            item.ServerId = 100004;
            item.type = CUSTOMTYPE.EQUIP;
            item.vXmlId = int.Parse(guideList[2]);
            equipDic.Add(100004, item);
            item = new CSEquipData();
            item.ServerId = 200001;
            item.type = CUSTOMTYPE.EQUIP;
            item.vXmlId = int.Parse(guideList[3]);
            equipDic.Add(200001, item);
            item = new CSEquipData();
            item.ServerId = 200002;
            item.type = CUSTOMTYPE.EQUIP;
            item.vXmlId = int.Parse(guideList[4]);
            equipDic.Add(200002, item);
            item = new CSEquipData();
            item.ServerId = 200004;
            item.type = CUSTOMTYPE.EQUIP;
            item.vXmlId = int.Parse(guideList[5]);
            equipDic.Add(200004, item);
        }

        public CSEquipData GetCurClickEquipData(int vServerId)
        {
            if (equipDic.ContainsKey(vServerId))
            {
                return equipDic[vServerId];
            }
            return null;
        }

        /// <summary>
        /// Starts from empty, then copies each live loadout into a new list of the same length,
        /// writing -1 where UavSelect rejects an id so slot positions stay aligned. Equipment data
        /// is keyed by ServerId, and the first entry is kept if two share one.
        /// </summary>
        public void Copy()
        {
            Clear();
            foreach (KeyValuePair<int, List<int>> item in GameProData.Inst().equipList.weaponsDictionary)
            {
                List<int> tmpList = new List<int>();
                for (int i = 0; i < item.Value.Count; i++)
                {
                    if (!GameProData.Inst().equipList.UavSelect(item.Value[i]))
                    {
                        tmpList.Add(-1);
                        continue;
                    }
                    tmpList.Add(item.Value[i]);
                }
                weaponsDic.Add(item.Key, tmpList);
            }
            foreach (KeyValuePair<int, CSEquipData> item in ServerEquipData.Inst().ServerDataDic)
            {
                // Only entries that resolve again through GetCsEquipDataById are cached.
                CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(item.Value.ServerId);

                if (data != null && !equipDic.ContainsKey(item.Value.ServerId))
                {
                    equipDic.Add(item.Value.ServerId, item.Value);
                }
            }
        }

        public void Clear()
        {
            weaponsDic.Clear();
            equipDic.Clear();
        }
    }
}
