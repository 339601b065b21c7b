/*
 * Holds the player's in-battle loadout: a fixed array of weapon slots indexed by each weapon's
 * equipSoft, the weapon in hand, armor totals, and the RPG and first-aid prop data, and reports
 * slot data and selection to the fight UI manager. The constructor calls RestartGame, which
 * rebuilds the slots from the equip lists (or a fixed list in Guide mode), filters them by game
 * mode, sums armor, and then reads prop bonuses from a fresh item-gain object. Hand-change methods
 * move the current index and then call CheckWeaponCartridge, which reloads an empty magazine.
 * Several methods share the checkItem and checkEquipItem fields as scratch state, so a later call
 * may read values left by an earlier one. DataWeaponAtFloor is a separate cache of floor weapons
 * keyed by photonID.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using static NormalEnumClass;
namespace FightData
{
	public class DataHandWeapon
	{
		/// <summary>
		/// Slots indexed by equipSoft; a weapon always goes to weaponList[item.equipSoft], so a
		/// later weapon with the same equipSoft replaces the earlier one.
		/// </summary>
		private DataFightWeapon[] weaponList;
		private DataFightWeapon _curWeaponItem;
		/// <summary>
		/// Weapon held before the latest hand change; ChangeHandFromRPG uses its equipSoft to
		/// return to the previous slot.
		/// </summary>
		private DataFightWeapon lastHaveWeapon;
		/// <summary>
		/// Index of the held slot; it becomes -1 when ChangeHandToWeapon finds no match, and
		/// ChangeHandToRPG and SaveMonsterData check for that before indexing.
		/// </summary>
		private int _curWeaponIndex;
		/// <summary>
		/// Scratch fields reused across the init and add calls; CheckWeaponForGameMode and
		/// GetWeaponByGuide read whatever the last call left here.
		/// </summary>
		private DataFightWeapon checkItem;
		private DataItemForEquip checkEquipItem;
		public GameFightUiManager uiManager;
        /// <summary>
        /// Game mode captured once in the constructor; the mode filter and the 999-round rule use
        /// this value, while RestartGame's Guide check reads the room data again.
        /// </summary>
        private string vGameMode;
        
        public DataBodyArmorItem bodyArmorItem;
        private DataFightWeapon rpgItem;
		public PvePropUseData rpgPropPveData;
		public PvePropUseData addHpPveData;
		public Biomonster monsterToolData;
        public bool isCanResetC4 = true;
		public DataHandWeapon (GameFightUiManager uimanager)
		{
            bodyArmorItem = new DataBodyArmorItem();
            uiManager = uimanager;
            vGameMode = PhotonTool.lastRoomData.gameMode;
			RestartGame();
		}
        /// <summary>
        /// Slot count, and also the modulus for wrap-around in ChangeHandWeapon(int) and
        /// TryToNextWeapon.
        /// </summary>
        private static int maxWeaponCount = 20;
        public void RestartGame()
        {
			// A fresh array on each restart drops all previous slots; the armor totals are zeroed
			// next because InitWeaponDataArmor adds to them with +=.
			weaponList = new DataFightWeapon[maxWeaponCount];
			_curWeaponItem = null;
            checkEquipItem = null;
            bodyArmorItem.bodyArmor = 0;
            bodyArmorItem.bodyDef = 0;
            bodyArmorItem.boomDef = 0;
            bodyArmorItem.headDef = 0;
            string gameMode = PhotonTool.lastRoomData.gameMode;
            if (gameMode != "Guide")
            {
                // Type 0 leaves ammo as DataFightWeapon constructs it; type 1 fills the magazine,
                // the reserve and the maximum from the item's sclipbnum.
                InitWeaponData(GameProData.Inst().equipList.fighteWeaponsLiset, 0);
                InitWeaponData(GameProData.Inst().equipList.getEquipsIDlist(), 1);
                InitWeaponDataArmor(GameProData.Inst().equipList.getProtective());
            }
            else
            {
                // Fixed Guide loadout; InitWeaponData skips the -1 entry, and Guide mode loads no
                // armor.
                List<int> idList = new List<int>();
				idList.Add(1020101);
                idList.Add(-1);
                idList.Add(2010101);
                InitWeaponData(idList, 0);
            }
			// Must run before the next two lines: it replaces FightItemTool, and they read
			// AddMaxHp and AddBodyArmor from the new object.
			InitToolItem();
            BattleFightManager.Inst.curHp = BattleFightManager.Inst.FightItemTool.AddMaxHp;
            // The armor bonus applies only when some armor piece was found; for example, armor
            // present gives 1000 + AddBodyArmor, while no armor leaves 0.
            if (bodyArmorItem.bodyArmor > 0)
            {
                bodyArmorItem.bodyArmor += BattleFightManager.Inst.FightItemTool.AddBodyArmor;
            }
		}
		/// <summary>
		/// Decides from vGameMode whether checkEquipItem fits: Sn accepts equipSoft 1 or 3, Sa only
		/// 3, Gr 4 or 3, and Pis 2 or 3; every other listed mode and any unknown mode accepts all.
		/// checkEquipItem must be set before the call.
		/// </summary>
		private bool CheckWeaponForGameMode()
		{
			switch(vGameMode)
			{
			case "Gun":
				return true;
			case "Tr"://Trilaterality
				return true;
			case "Ath"://Asssault: Hold the Line
				return true;
			case "Bighead":
			case "That":
			case "Thuav":
				return true;
			case "Trb":
			case "Ttrb":
			case "Gost":
			case "Gtrb":
				return true;
			case "Guide":
				return true;
				
			case "Sn":
				if(checkEquipItem.baseItemData.equipSoft == 1)
				{
					return true;
				}
				if(checkEquipItem.baseItemData.equipSoft == 3)
				{
					return true;
				}
				return false;
			case "Sa":
				if(checkEquipItem.baseItemData.equipSoft == 3)
				{
					return true;
				}
					
				return false;
			case "Gr":
				if(checkEquipItem.baseItemData.equipSoft == 4)
				{
					return true;
				}
				if(checkEquipItem.baseItemData.equipSoft == 3)
				{
					return true;
				}
				return false;
			case "Pis":
				if(checkEquipItem.baseItemData.equipSoft == 2)
				{
					return true;
				}
				if(checkEquipItem.baseItemData.equipSoft == 3)
				{
					return true;
				}
				return false;
			default:
				return true;
			}
		}
        /// <summary>
        /// Builds a weapon for each usable id and stores it by equipSoft. The first stored weapon
        /// becomes current, except in Gr, where only a slot-4 weapon may become current, so earlier
        /// weapons in other slots are passed over. A null list does nothing.
        /// </summary>
        private void InitWeaponData(List<int> equipID, int type)
        {
			if(equipID == null)
			{
				return;
			}
            for (int i = 0; i < equipID.Count; i++)
            {
                // -1 marks an empty entry.
                if (equipID[i] == -1)
                {
                    continue;
                }
                // In Guide mode checkEquipItem is looked up from the weapon xml data.
                if (PhotonTool.lastRoomData.gameMode != "Guide")
                {
                    // The loop index i is passed along with the id.
                    checkEquipItem = GameProData.Inst().ItemsDataManager.GetEquipByXml(equipID[i], i);
                }
                else
                {
                    checkEquipItem = XmlsManager.Inst._weaponsData.getDataByXmlIdToDataEquipItem(equipID[i]);
                }
                if (checkEquipItem == null)
                {
                    continue;
                }
                // Reads the checkEquipItem assigned just above, so this call must follow the
                // lookup.
                bool isMatch = CheckWeaponForGameMode();
				if(!isMatch)
				{
                    continue;
				}
                checkItem = new DataFightWeapon();
                if (type == 1)
                {
                    checkItem.cartridge = checkEquipItem.curItemData.sclipbnum;
                    checkItem.leaveCartridge = checkEquipItem.curItemData.sclipbnum;
                    checkItem.maxCartridge = checkEquipItem.curItemData.sclipbnum;
                }
                // In Gr and Guide, a slot-4 weapon gets 999 rounds, overriding any type 1 values.
                if (vGameMode == "Gr" || vGameMode == "Guide")
                {
                    if (checkItem.equipSoft == 4)
                    {
                        checkItem.cartridge = 999;
                        checkItem.leaveCartridge = 999;
                        checkItem.maxCartridge = 999;
                    }
                }
                weaponList[checkItem.equipSoft] = checkItem;
                // The last argument passes type through to the UI refresh.
                uiManager.UiWeaponsDataRefresh(checkItem.equipSoft, checkItem.imageURL, checkItem.cartridge, checkItem.leaveCartridge, type);
                // Only the first qualifying weapon is selected; later ones just fill slots.
                if (_curWeaponItem == null)
                {
                    if (vGameMode != "Gr")
                    {
						_curWeaponItem = checkItem;
						_curWeaponIndex = checkItem.equipSoft;
						uiManager.SetUiWeaponsCurWeapons(_curWeaponIndex);
                    }
					else if(checkItem.equipSoft == 4)
					{
						_curWeaponItem = checkItem;
						_curWeaponIndex = checkItem.equipSoft;
						uiManager.SetUiWeaponsCurWeapons(_curWeaponIndex);
					}
                }
            }
        }
        /// <summary>
        /// 初始化第3个装备栏，护甲类数据
        /// </summary>
        /// <param name="equipID"></param>
        private void InitWeaponDataArmor(List<int> equipID)
        {
            // Any armor piece that is found sets bodyArmor to a flat 1000 rather than adding to
            // it, while the three defense values add up; for example, pieces with headDef 5 and 8
            // give 13. Entries of -1 or without data are skipped.
            for (int i = 0; i < equipID.Count; i++)
            {
                if (equipID[i] == -1)
                {
                    continue;
                }
                checkEquipItem = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(equipID[i]);
                if (checkEquipItem == null)
                {
                    continue;
                }
                bodyArmorItem.bodyArmor = 1000;
                bodyArmorItem.bodyDef += checkEquipItem.curItemData.bodyDef;
                bodyArmorItem.boomDef += checkEquipItem.curItemData.boomDef;
                bodyArmorItem.headDef += checkEquipItem.curItemData.headDef;
            }
        }
        /// <summary>
        /// 为 C4拆弹器 数据做出初始化操作
        /// </summary>
        public void InitWeaponForC4()
        {
            // Builds the C4 item with one charge and stores it by equipSoft without selecting it;
            // its serverID is C4BurstID, so ChangeHandToWeapon(C4BurstID) finds it.
            checkItem = new DataFightWeapon();
            
            checkItem.cartridge = 1;
            checkItem.leaveCartridge = 1;
            checkItem.clientID = BattleNormalConst.C4BurstID.ToString();
            checkItem.serverID = BattleNormalConst.C4BurstID;
            weaponList[checkItem.equipSoft] = checkItem;
            uiManager.UiWeaponsDataRefresh(checkItem.equipSoft, checkItem.imageURL, checkItem.cartridge, checkItem.leaveCartridge, 0);
        }
        /// <summary>
        /// 随机 数据  获取武器， 根据武器ID值
        /// </summary>
        /// <param name="weaponID"></param>
        /// <param name="equipSoft"></param>
        /// <returns></returns>
        public int AddWeaponFromXml(int weaponID, int equipSoft)
        {
			//C4爆破器是一个功能。非武器
            if (weaponID == BattleNormalConst.C4BurstID)
            {
                // C4 bypasses the xml lookup and returns its fixed id.
                InitWeaponForC4();
                return BattleNormalConst.C4BurstID;
            }
            // The equipSoft argument only picks the ammo rule and the UI type; the slot used is
            // the new item's own equipSoft.
            int type = 0;
            // Slot 4 weapons are loaded with 999 rounds.
            if (equipSoft == 4)
            {
                type = 1;
            }
            checkEquipItem = XmlsManager.Inst._weaponsData.getDataByXmlIdToDataEquipItem(weaponID);
            if (checkEquipItem == null)
            {
                // -1 tells the caller that no weapon data exists for this id.
                return -1;
            }
            checkItem = new DataFightWeapon();
            if (type == 1)
            {
                checkItem.cartridge = 999;
                checkItem.leaveCartridge = 999;
                checkItem.maxCartridge = 999;
            }
            checkItem.serverID = checkEquipItem.baseItemData.baseID;
            weaponList[checkItem.equipSoft] = checkItem;
            uiManager.UiWeaponsDataRefresh(checkItem.equipSoft, checkItem.imageURL, checkItem.cartridge, checkItem.leaveCartridge, type);
            // The UI marks the new slot as current, while _curWeaponItem and _curWeaponIndex stay
            // unchanged.
            uiManager.SetUiWeaponsCurWeapons(checkItem.equipSoft);
            return checkItem.serverID;
        }

        /// <summary>
        /// 初始数据  道具类
        /// </summary>
        private void InitToolItem()
        {
            // A new item-gain object on each restart discards the previous round's bonuses; the
            // RPG and first-aid data are reset along with it.
            BattleFightManager.Inst.FightItemTool = new DataFightItemGain();
            rpgItem = null;
            rpgPropPveData = null;
            addHpPveData = null;
            List<DataItemForProp> propList = GameProData.Inst().ItemsDataManager.propList;
            DataItemForProp checkProp;
            bool isSuccess = false;
            for (int i = 0; i < propList.Count; i++)
            {
                checkProp = propList[i];
                if (checkProp == null)
                {
                    continue;
                }
                // Props that AddValue accepts need nothing more; only the rest are checked for
                // triggerid 5 (RPG) and 6 (first aid).
                isSuccess = BattleFightManager.Inst.FightItemTool.AddValue(checkProp.baseItemData.triggerid, checkProp.baseItemData.triggerParam);
                if (isSuccess)
                {
						continue;
                }
                if (checkProp.baseItemData.triggerid == 5)
                {
                    if (rpgItem == null)
                    {
                        rpgItem = new DataFightWeapon();
                        rpgPropPveData = new PvePropUseData();
                    }
                    rpgItem.serverID = BattleNormalConst.RPGID;
                    // A new PvePropUseData replaces the one made above for each triggerid 5 prop,
                    // so with several such props the last one's count and cooldown win, while
                    // rpgItem is reused.
                    rpgPropPveData = new PvePropUseData();
                    rpgPropPveData.id = BattleNormalConst.RPGID;
                    // Counts are capped at 999; for example, 1500 becomes 999.
                    if (checkProp.curItemData.number > 999)
                    {
                        rpgPropPveData.num = 999;
                    }
                    else
                    {
                        rpgPropPveData.num = checkProp.curItemData.number;
                    }
                    rpgItem.cartridge = rpgPropPveData.num;
                    rpgItem.leaveCartridge = rpgPropPveData.num;
                    // cdTime is divided by 1000; for example, 5000 gives 5.
                    rpgPropPveData.maxCD = checkProp.curItemData.cdTime/1000;
                    rpgPropPveData.cd = 0;
                    rpgPropPveData.picurl = "rpg";
                    if (rpgPropPveData.num > 0)
                    {
                        // The second argument is 1 for the RPG prop and 0 for the first-aid prop.
                        uiManager.SetIsShowProps(true, 1);
                    }
                    else
                    {
                        uiManager.SetIsShowProps(false, 1);
                    }
                    uiManager.SetPvePropShow(PvePropUseDataType.RPG, rpgPropPveData);
                }
                else if (checkProp.baseItemData.triggerid == 6)
                {
                    // Unlike the RPG branch, this reuses the same object, so a later triggerid 6
                    // prop overwrites its fields.
                    if (addHpPveData == null)
                    {
                        addHpPveData = new PvePropUseData();
                    }
                    if (checkProp.curItemData.number > 999)
                    {
                        addHpPveData.num = 999;
                    }
                    else
                    {
                        addHpPveData.num = checkProp.curItemData.number;
                    }
                    addHpPveData.id = checkProp.id;
                    // This branch takes the cooldown from checkProp.cd, not from
                    // curItemData.cdTime.
                    addHpPveData.maxCD = checkProp.cd / 1000;
                    addHpPveData.addValue = checkProp.baseItemData.triggerParam;
                    addHpPveData.picurl = "addHpPveData";
                    addHpPveData.cd = 0;
                    if (addHpPveData.num > 0)
                    {
                        uiManager.SetIsShowProps(true, 0);
                    }
                    else
                    {
                        uiManager.SetIsShowProps(false, 0);
                    }
                    uiManager.SetPvePropShow(PvePropUseDataType.FirstAidKit, addHpPveData);
                }
            }
        }
		/// <summary>
		/// 当前本体使用的武器数据对象
		/// </summary>
		public DataFightWeapon CurWeaponItem{
			get{
				return _curWeaponItem;
			}
		}

        /// <summary>
        /// Takes the held weapon's defense array and writes the armor totals into entries 2 to 5;
        /// it needs a held weapon and an array of at least six entries.
        /// </summary>
        public object[] GetDefenseData
        {
            get
            {
                object[] data = CurWeaponItem.GetDefenseData;
                data[2] = bodyArmorItem.bodyArmor;
                data[3] = bodyArmorItem.headDef;
                data[4] = bodyArmorItem.bodyDef;
                data[5] = bodyArmorItem.boomDef;
                return data;
            }
        }
		#region HandWeapon---------------------------
		/// <summary>
		/// 改变本体手持武器,并回调本地UI数据显示。index 为具体数值-1 或 1为向下或向上
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public DataFightWeapon ChangeHandWeapon(int index)
		{
            // Recorded before validation, so an out-of-range index still updates lastHaveWeapon
            // while returning null.
            lastHaveWeapon = _curWeaponItem;
            // 0 and -1 step through the slots, with 0 meaning +1: from 19, +1 gives (19+1+20)%20 =
            // 0; from 0, -1 gives 19. Empty slots are not skipped.
            if (index == 0 || index == -1)
            {
                if (index == 0)
                {
                    index = 1;
                }
                _curWeaponIndex = (_curWeaponIndex + index + maxWeaponCount) % maxWeaponCount;
            }
            else if (index < maxWeaponCount && index > 0)
            {
                _curWeaponIndex = index;
            }
            else
            {
                return null;
            }
			// The slot may be empty, which leaves the hand null; CheckWeaponCartridge then returns
			// early.
			_curWeaponItem = weaponList[_curWeaponIndex];
			uiManager.SetUiWeaponsCurWeapons(_curWeaponIndex);
			CheckWeaponCartridge();
            return lastHaveWeapon;
		}
		/// <summary>
		/// 将手持设备更换为指定对象ID值
		/// </summary>
		/// <param name="serverID">Server ID.</param>
		public void ChangeHandToWeapon(int serverID)
		{
            // The first slot whose serverID matches wins; the UI selection is not updated here.
            for(int i = 0; i < weaponList.Length; i ++)
            {
                if (weaponList[i] == null)
                {
                    continue;
                }
                if (weaponList[i].serverID != serverID)
                {
                    continue;
                }
                _curWeaponIndex = i;
                _curWeaponItem = weaponList[_curWeaponIndex];
                CheckWeaponCartridge();
                return;
            }
            // No match empties the hand and sets the index to -1.
            _curWeaponIndex = -1;
            _curWeaponItem = null;
            CheckWeaponCartridge();
        }
        /// <summary>
        /// 将武器赋值给当前手持设备
        /// </summary>
        /// <returns></returns>
        public DataFightWeapon ChangeHandToRPG()
        {
            // Requires rpgItem, which exists only after InitToolItem has found a triggerid 5 prop.
            lastHaveWeapon = _curWeaponIndex >= 0 ? weaponList[_curWeaponIndex] : null;
            _curWeaponItem = rpgItem;
            // The index follows rpgItem.equipSoft; the RPG is not put into weaponList.
            _curWeaponIndex = rpgItem.equipSoft;
            CheckWeaponCartridge();
            return lastHaveWeapon;
        }

        public DataFightWeapon ChangeHandFromRPG()
        {
            // Goes back to the slot of the weapon saved by ChangeHandToRPG; if none was saved, the
            // index stays where it is. lastHaveWeapon then holds the RPG, which is returned.
            _curWeaponIndex = lastHaveWeapon != null ? lastHaveWeapon.equipSoft : _curWeaponIndex;
            lastHaveWeapon = _curWeaponItem;
            if (weaponList[_curWeaponIndex] == null)
            {
                // TryToNextWeapon returns a serverID, so the hand is changed by that id.
                ChangeHandToWeapon(TryToNextWeapon());
                return lastHaveWeapon;
            }
            _curWeaponItem = weaponList[_curWeaponIndex];
            _curWeaponIndex = _curWeaponItem.equipSoft;
            CheckWeaponCartridge();
            return lastHaveWeapon;
        }

        /// <summary>
        /// Searches forward from the slot after the current one for up to 20 tries, wrapping at 20
        /// and never returning slot 0, and returns that weapon's serverID without changing the
        /// hand, or -1. For example, current slot 3 with slot 4 empty and slot 5 filled returns
        /// slot 5's serverID.
        /// </summary>
        public int TryToNextWeapon()
        {
            int tryCount = 0;
            int nextIndex = (_curWeaponIndex + 1 + maxWeaponCount) % maxWeaponCount;
            while (true)
            {
                if(nextIndex <= maxWeaponCount && nextIndex > 0 && weaponList[nextIndex] != null)
                {
                    return weaponList[nextIndex].serverID;
                }
                nextIndex = (nextIndex + 1 + maxWeaponCount) % maxWeaponCount;
                tryCount ++;
                if (tryCount >= maxWeaponCount)
                {
                    return -1;
                }
            }
        }
        /// <summary>
        /// Returns the serverID of the lowest filled slot, slot 0 included, or -1 when all slots
        /// are empty.
        /// </summary>
        public int TryToWeaponAtHand()
        {
            for(int i = 0; i < weaponList.Length; i ++)
            {
                if (weaponList[i] == null)
                {
                    continue;
                }
                return weaponList[i].serverID;
            }
            return -1;
        }
        /// <summary>
		/// 更换背包里指定位置的具体武器对象，并赋予手持设备，同时返回被替换出来的对象。
		/// </summary>
		/// <param name="weaponItem">Weapon item.</param>
		public DataFightWeapon ChangeHandWeapon(DataFightWeapon weaponItem)
		{
            // Places the item in its equipSoft slot and returns the old occupant; the hand
            // switches to the new item only if the held weapon shares that slot, which requires a
            // non-null held weapon. Out-of-range slots change nothing and return null.
            if (weaponItem.equipSoft >= 0 && weaponItem.equipSoft < maxWeaponCount)
            {
                lastHaveWeapon = weaponList[weaponItem.equipSoft];
                weaponList[weaponItem.equipSoft] = weaponItem;
                if (_curWeaponItem.equipSoft == weaponItem.equipSoft)
                {
                    _curWeaponIndex = weaponItem.equipSoft;
                    _curWeaponItem = weaponItem;
                }
                uiManager.SetUiWeaponsCurWeapons(_curWeaponIndex);
                CheckWeaponCartridge();
                return lastHaveWeapon;
            }
            return null;
		}
		/// <summary>
		/// 通过武器数组下标，获取指定武器对象。
		/// </summary>
		/// <returns>The hand weapon by index.</returns>
		/// <param name="index">Index.</param>
		public DataFightWeapon GetHandWeaponByIndex(int index)
		{
            if (index >= 0 && index < maxWeaponCount)
            {
                return weaponList[index];
            }
            return null;
		}
		/// <summary>
		/// 背包内 指定下标位置的武器，设为空，但是不赋于其他武器。
		/// </summary>
		/// <returns>The weapon by index.</returns>
		/// <param name="index">Index.</param>
		public DataFightWeapon ThrowWeaponByIndex(int index)
		{
			DataFightWeapon tmp = null;
            // Only the slot is cleared: if it is the held slot, _curWeaponItem still points to the
            // removed weapon, and the UI is not told.
            if (index >= 0 && index < maxWeaponCount)
            {
				tmp = weaponList[index];
                weaponList[index] = null;
            }
            return tmp;
        }

        #endregion HandWeapon---------------------------

        #region 子弹武器扩展功能-------------------------
        /// <summary>
        /// 是否添加投放类武器，投放类武器，已使用电池、金币加载的。
        /// </summary>
        /// <param name="useGold">Use gold.</param>
        public void AddWeaponCartridge(int useGold)
        {
            // Slots 1 and 2 measure free space against leaveCartridge.
            AddCartridgeForItem(weaponList[1], useGold, true);
            AddCartridgeForItem(weaponList[2], useGold, true);
        }
        /// <summary>
        /// 给指定武器增加使用电或金币的容量
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="useGold">Use gold.</param>
        private void AddCartridgeForItem(DataFightWeapon item, int useGold, bool isLeave)
		{
			// Buys rounds with gold: when useGold > 0, rounds = curGold / useGold, capped at
			// maxCartridge minus the measured count, and the cost is taken from curGold. For
			// example, gold 250 at cost 20 gives 12 rounds; max 30 with 25 held caps this at 5, so
			// gold drops by 100 to 150. A useGold of 0 or less refills leaveCartridge to max for
			// free.
			int vGold = BattleFightManager.Inst.curGold;
			if(useGold > 0 && vGold <= 0)
			{
				return;
			}
			if(item == null)
			{
				return;
			}
			if(useGold > 0)
			{
				int i = BattleFightManager.Inst.curGold / useGold;
                int tGold = item.leaveCartridge;
                // With isLeave false, free space is measured against the magazine, yet the rounds
                // are still added to leaveCartridge.
                if (!isLeave)
                {
                    tGold = item.cartridge;
                }
                if (i > item.maxCartridge - tGold)
				{
                    i = item.maxCartridge - tGold;
				}
				BattleFightManager.Inst.curGold -= i*useGold;
				item.leaveCartridge += i;
				
			}else
			{
				item.leaveCartridge = item.maxCartridge;
			}
        }
        /// <summary>
        /// 添加投掷类武器
        /// </summary>
        /// <param name="useGold">Use gold.</param>
        public void AddThrowCartridge(int useGold)
        {
            // Slots 4, 5 and 6 measure free space against cartridge.
            AddCartridgeForItem(weaponList[4], useGold, false);
            AddCartridgeForItem(weaponList[5], useGold, false);
            AddCartridgeForItem(weaponList[6], useGold, false);
        }

		/// <summary>
		/// 默认为当前手持设备，换弹夹操作。若当前子弹为0，则根据平均仓口，而获得最终值 .
		/// </summary>
		private void CheckWeaponCartridge()
		{
			// Reloads only an empty magazine, moving up to perClip rounds from the reserve:
			// perClip 30 with a reserve of 75 loads 30 and leaves 45; with a reserve of 20, all 20
			// load and the reserve becomes 0.
			if(_curWeaponItem == null)
			{
				return;
			}
			if(_curWeaponItem.cartridge > 0)
			{
				return;
			}
			// A reserve equal to perClip takes the else branch, with the same outcome.
			if(_curWeaponItem.leaveCartridge > _curWeaponItem.perClip)
			{
				_curWeaponItem.leaveCartridge -= _curWeaponItem.perClip;
				_curWeaponItem.cartridge = _curWeaponItem.perClip;
			}else
			{
				_curWeaponItem.cartridge = _curWeaponItem.leaveCartridge;
				_curWeaponItem.leaveCartridge = 0;
            }
        }
        #endregion 子弹扩展功能----------------------------------------------

        #region 武器DataFightWeapon通过引导获取获得形式 --------------------------
        public DataFightWeapon GetWeaponByGuide(int weaponID)
        {
			// weaponID is ignored; this stamps the baseID of the last checkEquipItem onto the last
			// built checkItem and returns it, so an earlier init or add call must have set both.
			checkItem.serverID = checkEquipItem.baseItemData.baseID;
            return checkItem;
        }
        #endregion 武器DataFightWeapon通过引导获取获得形式 -------------------

        #region -------------怪物数据---------------
        /// <summary>
        /// Turns the monster config for monsterType into a weapon in slot 15, makes it current,
        /// sends the speed-up skill data to the UI and returns the previously held weapon; it does
        /// not reload or update the UI selection.
        /// </summary>
        public DataFightWeapon SaveMonsterData(MonsterType monsterType)
        {
            DataFightWeapon weapon = new DataFightWeapon();
            monsterToolData = XmlsManager.Inst.biomonster.getDataById((int)monsterType);

            weapon.serverID = monsterToolData.id;
            weapon.imageURL = monsterToolData.picid;
            weapon.initHp = monsterToolData.hp;
            weapon.equipSoft = 15;
            weapon.configID = monsterToolData.id;
            weapon.quality = monsterToolData.icon;
            weapon.damage = monsterToolData.damage;
            weapon.range = monsterToolData.range;
            weapon.reloadTime = monsterToolData.reloadtime;
            weapon.weight = monsterToolData.weight;
            // Overwrites whatever was in slot 15.
            weaponList[weapon.equipSoft] = weapon;
            lastHaveWeapon = _curWeaponIndex >= 0 ? weaponList[_curWeaponIndex] : null;
            _curWeaponItem = weapon;
            _curWeaponIndex = weapon.equipSoft;
            PvePropUseData data1 = new PvePropUseData();
            data1.id = BattleNormalConst.MonsterSpeedID;
            data1.maxCD = monsterToolData.cd1;
            data1.data1 = monsterToolData.data1;
            data1.addValue = monsterToolData.value1;
            uiManager.SetPvePropShow(PvePropUseDataType.SpeedUpForZombies, data1);
            return lastHaveWeapon;
        }
        #endregion
        public void Clear()
        {
            // Only tells the UI to remove each filled slot; weaponList keeps its contents until
            // RestartGame.
            for(int i = 0; i < weaponList.Length; i ++)
            {
                if(weaponList[i] == null)
                {
                    continue;
                }
                uiManager.DeletedWeaponsDataByIndex(i);
            }
        }
	}

    /// <summary>
    /// 地上武器以及多个武器（只做存储功能缓存作用，
    /// 拾取动作由 PickupWeaponFromFloorWhenTrigger触发器和BattleFightManager里缓存一份。当服务器回掉时，直接取，不需要create对象
    /// ==大小跟着服务器走。
    /// </summary>
    public class DataWeaponAtFloor
    {
        /// <summary>
        /// 地上武器【服务器ID】为KEY值
        /// </summary>
        private Dictionary<int, DataFightWeapon> _weaponAtFloor;
        
        private DataFightWeapon checkItem;

        /// <summary>
        /// Starts at -1, and Clear restores -1.
        /// </summary>
        public int pickupPhotonID = -1;
        public DataWeaponAtFloor()
        {
            _weaponAtFloor = new Dictionary<int, DataFightWeapon>();
        }
        public Dictionary<int, DataFightWeapon> WeaponAtFloor
        {
            get
            {
                return _weaponAtFloor;
            }
        }
        #region 地上武器处理方法-----------------
        /// <summary>
        /// 删除地上指定的武器
        /// </summary>
        /// <param name="photonID"></param>
        /// <returns></returns>
        public bool DeleteWeaponAtFloor(int photonID)
        {
            // Returns false when the id is absent.
            if (_weaponAtFloor.ContainsKey(photonID))
            {
                _weaponAtFloor.Remove(photonID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 捡起地上武器后
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddWeaponAtFloor(DataFightWeapon item)
        {
            // A photonID that is already present keeps its existing entry and returns false.
            if (_weaponAtFloor.ContainsKey(item.photonID))
            {
                return false;
            }
            _weaponAtFloor[item.photonID] = item;
            return true;
        }
        /// <summary>
        /// 获取地上武器数据
        /// </summary>
        /// <param name="photonID"></param>
        /// <returns></returns>
        public DataFightWeapon GetWeaponAtFloorData(int photonID)
        {
            // Returns null when the id is absent.
            if (_weaponAtFloor.ContainsKey(photonID))
            {
                return _weaponAtFloor[photonID];
            }
            return null;
        }
        #endregion 地上武器处理方法------------------


        /// <summary>
        /// Empties the cache and resets the pickup id.
        /// </summary>
        public void Clear()
        {
            _weaponAtFloor.Clear();
            checkItem = null;
            pickupPhotonID = -1;
        }
    }
}
