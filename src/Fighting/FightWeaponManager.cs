/*
 * Links a controller to the weapon inventory kept in the static FightSkada.useWeapon, and decides
 * which FightWeaponScript is active. SelectWeaponScript loads the weapon model through
 * controller.skin and takes its script. For the local player it also builds a logic object with
 * WeponLogicLib, copies that logic's handlers into the script's callback slots, and only then
 * initializes the script. FPS_Fire sends a fire request through the script's WaitFire and then the
 * logic's OnFireReady. Static helpers build FightRunData records for C4, monsters and network
 * packets, and map between server ids and EInfType. InitToolItem turns owned prop items into extra
 * weapons and special-data entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NewRoom;

namespace Fighting
{
    /// <summary>
    /// 战斗武器管理类
    /// </summary>
    [Serializable]
    public class FightWeaponManager : Interface.IClear, Interface.IInit
    {
        /// <summary>
        /// SelectWeaponScript reads controller.skin, controller.lookat and controller.isMine
        /// without null checks, so this must be set before any selection.
        /// </summary>
        public BaseController controller; // (必设置) 拥有该武器类的控制类
        public UICrosshair corsshair = new UICrosshair(); // 准星

        public bool pause = true;

        public Callback onUpdate;
        /// <summary>
        /// Called after a successful selection with the skin character, the script's run data and
        /// the skin id.
        /// </summary>
        public Callback<Character, FightRunData, int> onSelect;

        public FightWeaponManager(BaseController controller,Callback<Character,FightRunData,int> onSelect)
        {
            this.controller = controller;
            this.onSelect = onSelect;
        }

        #region 当前武器脚本
        /// <summary>
        /// Holds the last script chosen, even when a later selection fails partway.
        /// </summary>
        private FightWeaponScript mCurWpon;		// 当前的武器脚本
        /// <summary>
        /// Assigned only for the local player. Each selection first clears and drops the old logic.
        /// </summary>
        private Interface.Fight.IWeponLogic curLogic;		// 当前的武器逻辑
        public FightWeaponScript curWpon
        {
            get
            {
                return mCurWpon;
            }
        }
        #endregion

        #region 当前武器准度
        /// <summary>
        /// 武器的原始精度
        /// </summary>
        public float faccuracy
        {
            // Recomputed on every read from the current weapon item through GameStaticData, with 0
            // as the second argument.
            get { return GameStaticData.GetDefaultCrosshairDistance(useWeapon.curWeaponItem.faccuracy, 0); }
        }
        /// <summary>
        /// 武器的当前精度
        /// </summary>
        public float accuracy
        {
            get;
            set;
        }
        #endregion

        #region 战无不胜助燃剂准度
        /// <summary>
        /// 战无不胜助燃剂准度减少多少,1.在射击机制的崩溃阈值计算时也要考虑上战无不胜助燃剂准度的减少因素
        /// </summary>
        public float tability
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 对应武器管理使用武器逻辑
        /// </summary>
        public FightUseWeapon useWeapon
        {
            get
            {
                // Every manager instance reads the same static inventory, so changes made through
                // one are seen by all.
                return FightSkada.useWeapon;
            }
        }


        /// <summary>
        /// 清除武器管理器
        /// </summary>
        public void Clear()
        {
            // Clears the shared inventory only; mCurWpon and curLogic keep their values.
            useWeapon.Clear();
        }

        public void Initialize(params object[] data)
        {
            // Resets only the current script reference; curLogic is left as it is.
            mCurWpon = null;
        }

        /// <summary>
        /// 刷新武器控制器，会重新实例化武器
        /// </summary>
        /// <param name="serverIDList"></param>
        public void Reflash(List<int> serverIDList)
        {
            // Rebuilds the inventory from the given server ids, passing -1 as the second argument.
            useWeapon.Reflash(serverIDList, -1);
        }

         

        public FightWeaponScript SelectWeaponScript(object[] data)
        {
            // data[0] is parsed from its string form, so a boxed int or a numeric string both
            // work. data[1] must be a boxed int. data[2] must be a boxed byte, because unboxing
            // any other type to Byte throws InvalidCastException.
            int cf = int.Parse(data[0].ToString());
            bool b = useWeapon.weaponDic.ContainsKey(cf);
            int skinid = (int)data[1];
            FightTeam team = (FightTeam)(Byte)data[2];
            // An id that is not in the inventory gives null, which makes the overload below return
            // null.
            FightRunData wponData = b ? useWeapon.weaponDic[cf] : null;
            return SelectWeaponScript(wponData, skinid,team);
        }

        /// <summary>
        /// 切换武器: 
        /// 1.判断武器数据不为空。
        /// 2.清除准星，清除当前武器逻辑。
        /// 3.加载武器，实例化该武器。
        /// 4.赋值当前武器脚本，绑定武器逻辑回调，初始化武器。
        /// 5.返回当前武器脚本对象。
        /// </summary>
        /// <param name="wponData"></param>
        /// <param name="skinid"></param>
        /// <param name="team"></param>
        public FightWeaponScript SelectWeaponScript(FightRunData wponData, int skinid,
            FightTeam team = FightTeam.TeamA)
        {
            // A null entry returns before anything is cleared, so the current weapon, crosshair
            // and logic stay as they are.
            if (wponData == null)
            {
                return null;
            }

            // The crosshair and old logic are cleared before loading. From here on, an early
            // return leaves no logic bound.
            corsshair.Clear();

            if (curLogic != null)
            {
                curLogic.Clear();
                curLogic = null;
            }

            int _baseID = wponData.baseID;
            string wponmodel = wponData.imageURL;
            int wponIcon = GetWeaponIcon(_baseID);

            // Monster ids map to their EInfType; any other weapon id maps to HumanNormal, which
            // then selects the skin attribute below.
            EInfType _inftype = ServerId2InfType(_baseID);

            Character _skinatt = FightSkinManager.
                                CheckSkinAtt(skinid, team,_inftype);
            // The model name, skin attribute and isMine together form the key that is used both to
            // load the weapon and to look it up in skin.Wpon.
            string wpon = URL._wpon(wponmodel, _skinatt, controller.isMine);

            controller.skin.LoadOneWeapon(wpon);

            // If loading did not register the key, the method returns the previously held mCurWpon
            // unchanged.
            if (controller.skin.Wpon.ContainsKey(wpon))
            {
                corsshair.Reset(wponData);
                // A registered but null entry returns null while mCurWpon still points at the
                // previous script.
                if (controller.skin.Wpon[wpon] == null)
                {
                    return null;
                }

                mCurWpon = controller.skin.Wpon[wpon].GetComponent<FightWeaponScript>();
                // Weapon sounds and recoil go to the controller's lookat object, not to the weapon
                // itself.
                mCurWpon.anim.audio = controller.lookat.audio;

                mCurWpon.onRecoil = controller.lookat.RecoilCallback;

                // Only the local player's weapon gets logic and callbacks. Remote scripts keep
                // whatever callback slots they already had.
                if (controller.isMine)
                {
                    curLogic = WeponLogicLib.Select(mCurWpon.logicType, this);

                    // The inventory's equip category overrides the value set on the script in the
                    // inspector.
                    mCurWpon.weaponSoft = wponData.equipSoft;
                    if (curLogic != null)
                    {
                        // These slots must be filled before Initialize below, which copies
                        // onFireLoop and onFireAnimFinish into the animator.
                        mCurWpon.callback.onWaitFire = curLogic.OnWaitFire;
                        mCurWpon.callback.onFire = curLogic.OnFire;
                        mCurWpon.callback.onFireLoop = curLogic.OnFireLoop;
                        mCurWpon.callback.onFireAnimFinish = curLogic.OnFireFinish;
                        mCurWpon.callback.onReload = curLogic.onReload;
                        mCurWpon.callback.onReloadLoop = curLogic.onReloadLoop;
                        mCurWpon.callback.onReloadFinish = curLogic.onReloadFinish;
                    }
                }

                mCurWpon.Initialize(wponData);

                if (onSelect != null)
                {
                    // After Initialize, mCurWpon.curWpon is the same wponData passed in.
                    onSelect(_skinatt, mCurWpon.curWpon,skinid);
                }

                controller.skin.ShowWeapon(wponmodel, team, wponIcon);
            }
            return mCurWpon;
        }

        #region 根据服务器给定的武器ID找到挂载在控制器下的武器脚本
        /// <summary>
        /// 根据服务器给定的武器ID找到挂载在控制器下的武器脚本
        /// </summary>
        /// <param name="serverid"></param>
        /// <returns></returns>
        public FightWeaponScript GetWeaponScript(int serverid)
        {
            // Finds the script by a model name key built from the weapon's baseID, not by the
            // skin-based key that SelectWeaponScript uses.
            FightRunData _fdata = useWeapon.weaponDic[serverid];
            string _modelURL = GetWeaponName(_fdata.baseID);
            if (controller.skin.Wpon.ContainsKey(_modelURL))
            {
                return controller.skin.Wpon[_modelURL].GetComponent<FightWeaponScript>();
            }
            return null;
        }
        #endregion

        #region FPS 射击最终开火接口

        /// <summary>
        /// 武器开火逻辑
        /// </summary>
        /// <param name="fireRay"></param>
        /// <param name="team"></param>
        public void FPS_Fire(FireRay fireRay, FightTeam team)
        {
            if (mCurWpon == null)
                return;

            // 获得使用針武器脚本
            FightWeaponScript mWpon = mCurWpon;
            if (mWpon == null)
                return;

            // WaitFire returns true unless a bound onWaitFire says otherwise, so firing only goes
            // on when the logic reports it need not wait.
            if (!mWpon.WaitFire())
            {
                if (curLogic != null)
                {
                    // NextFireTime is copied to the script before OnFireReady, because the
                    // script's Fire passes it to the recoil listener.
                    mWpon.callback.NextFireTime = curLogic.NextFireTime;
                    // The ray mask is set for the shooter's team before the logic decides to fire.
                    curLogic.SetFireRayMask(fireRay, team);
                    if (curLogic.OnFireReady(fireRay,mWpon))
                    {
                        return;
                    }
                }
            }
        }
        #endregion

        #region 集中使用的战斗武器方法

        #region 初始化武器数据和刷新武器
        /// <summary>
        /// 初始化武器数据和刷新武器
        /// </summary>
        /// <param name="equipID"></param>
        private void InitWeaponData(int[] equipID, int type)
        {
        }
        #endregion

        /// <summary>
        /// 获得挂载武器脚本
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        private FightWeaponScript GetFightWeaponScript(GameObject go)
        {
            return go.GetComponent<FightWeaponScript>();
        }

        /// <summary>
        /// 获取战斗武器配置ID列表
        /// </summary>
        public string[] GetFightEquipConfigIDs()
        {
            return useWeapon.wponPicidList;
        }

        #region 负责武器射击的RPC方法
        #region 武器开火
        private void RPC_Fire(object[] obj)
        {
            // Forwards only when the controller has an RPC component; otherwise the call is
            // dropped.
            if (this.controller.rpc != null)
                controller.rpc.RPC_Fire(obj);
        }
        #endregion
        #endregion

        #region 网络射击验证

        #region 网络射击的外部接口
        /// <summary>
        /// FPS 射击验证
        /// </summary>
        /// <param name="firePoint"></param>
        public void Sync_Fire(Vector3 firePoint)
        {
            if (mCurWpon == null)
                return;
        }

        #endregion

        #endregion

        /// <summary>
        /// 同步添加武器队列
        /// </summary>
        /// <param name="weapon"></param>
        public void Sync_AddWeaponToUseWeapon(FightRunData weapon)
        {
            // Adds to the shared inventory, so every manager sees the new weapon.
            useWeapon.AddWeapon(weapon);
        }
        #endregion

        /// <summary>
        /// 更新武器子弹，有可能更新后的当前子弹数比原来少，逻辑没问题，后面会+回来
        /// </summary>
        /// <param name="serverID"></param>
        /// <param name="cartridge"></param>
        /// <param name="isAdd"></param>
        /// <returns></returns>
        public FightRunData UpdateWponCartridge(int serverID,int cartridge,bool isAdd = false)
        {
            if (useWeapon == null)
                return null;
            // Returns null when no inventory exists; otherwise the inventory does the update,
            // replacing the count unless isAdd is true.
            return useWeapon.UpdateWponCartridge(serverID, cartridge, isAdd);
            
        }


        /// <summary>
        /// 更新武器子弹
        /// </summary>
        /// <param name="weaponsoft"></param>
        /// <param name="cartridge"></param>
        /// <param name="isAdd"></param>
        /// <returns></returns>
        public FightRunData UpdateWponCartridge(NormalEnumClass.WeaponSoft weaponsoft,int cartridge, bool isAdd = false)
        {
            if (useWeapon == null)
                return null;
            // Same as the overload above, but it finds the weapon by equip category instead of
            // server id.
            return useWeapon.UpdateWponCartridge(weaponsoft,cartridge, isAdd);                                        
        }

        public static FightRunData GetC4Wweapon()
        {
            // Builds C4 data from a fresh DataItemForEquip, with one round in the clip, one in
            // reserve, and the fixed C4BurstID as server id.
            DataItemForEquip data = new DataItemForEquip();
            if (data == null)
                return null;
            FightRunData weapon = new FightRunData();
            FightHandle.CopyWeaponData(weapon, data);
            weapon.cartridge = 1;
            weapon.leaveCartridge = 1;
            weapon.serverID = BattleNormalConst.C4BurstID;
            return weapon;
        }


        /// <summary>
        /// 将怪物信息存在FightRunData里，方便统一处理
        /// </summary>
        /// <param name="monsterID"></param>
        /// <param name="data"></param>
        public static FightRunData SaveMonsterData(int monsterID, Character data)
        {
            // Null data gives null. Otherwise the monster becomes a weapon record whose server and
            // base ids are both monsterID, with fixed sounds, sightType 1 and fspeed 1000.
            if (data == null)
                return null;
            DataItemBase item = new DataItemBase();
            FightRunData weapon = new FightRunData();
            // Fills the new item from the monster data; the item then becomes the record's
            // BaseData.
            FightHandle.CopyWeaponData(monsterID, item, data);
            weapon.BaseData = item;
            weapon.cartridge = 1;
            weapon.leaveCartridge = 1;
            weapon.serverID = monsterID;
            weapon.baseID = monsterID;
            weapon.BaseData.firewallSound = "bio_attack";
            weapon.BaseData.firemanSound = "bio_attack_hit";
            weapon.BaseData.fireSound = "bio_attack";
            weapon.BaseData.sightType = 1;
            weapon.BaseData.fspeed = 1000;
            PvePropUseData buffData = new PvePropUseData();
            buffData.id = BattleNormalConst.MonsterSpeedID;
            buffData.maxCD = data.cd1;
            buffData.data1 = data.data1;
            buffData.addValue = data.value1;

            // Each call also registers a new special-data entry under MonsterSpeedID, built from
            // the monster's cd1, data1 and value1.
            FightPlayerDataManager.Inst.AddSpecData(buffData);
            return weapon;
        }

        /// <summary>
        /// 通过武器类型获得战斗武器服务器id
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [Obsolete]
        public static int GetServerIdByInfType(EInfType type)
        {
            // Maps each monster type to its server id and HumanNormal to -1; any type not listed
            // gives 0.
            int serverid = 0;
            switch (type)
            {
                case EInfType.HumanNormal:
                    serverid = -1;
                    break;
                case EInfType.MonLv1:
                    serverid = 10001;
                    break;
                case EInfType.MonLv2:
                    serverid = 10002;
                    break;
                case EInfType.MonLv3:
                    serverid = 10003;
                    break;
                case EInfType.MonLv4:
                    serverid = 10004;
                    break;
                case EInfType.MonKiller:
                    serverid = 1060105;
                    break;
                default:
                    break;
            }
            return serverid;
        }

        /// <summary>
        /// 通过战斗武器服务器id获得武器类型
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns></returns>
        [Obsolete]
        public static EInfType ServerId2InfType(int serverId)
        {
            // Any id not listed, including every ordinary weapon id, gives HumanNormal. For
            // example, 10003 gives MonLv3.
            EInfType type = EInfType.HumanNormal;
            switch (serverId)
            {
                case 10001:
                    type = EInfType.MonLv1;
                    break;
                case 10002:
                    type = EInfType.MonLv2;
                    break;
                case 10003:
                    type = EInfType.MonLv3;
                    break;
                case 10004:
                    type = EInfType.MonLv4;
                    break;
                case 1060105:
                    type = EInfType.MonKiller;
                    break;
                default:
                    break;
            }
            return type;
        }

        /// <summary>
        /// 是否是怪物武器id
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns></returns>
        public static bool IsMonServerId(int serverId)
        {
            // Only the four MonLv ids count. 1060105 returns false here even though
            // ServerId2InfType maps it to MonKiller.
            return serverId == 10001 ||
                serverId == 10002 ||
                serverId == 10003 ||
                serverId == 10004;
        }

        /// <summary>
        /// 通过数据包获得战斗武器数据类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static FightRunData GetFightWeapon(object[] data)
        {
            FightRunData weapon = new FightRunData();
            // Fills a new record straight from the network packet's field array.
            FightHandle.CopyWeaponData(weapon, data);
            return weapon;
        }

        public static FightRunData GetFightWeaponFromXml(int baseItemID)
        {
            DataItemBase baseItemDataItem = null;
            if (baseItemDataItem == null)
                return null;
            FightRunData weapon = new FightRunData();
            FightHandle.CopyWeaponData(weapon, baseItemDataItem);
            return weapon;
        }
        #region ReadXml
        /// <summary>
        /// 通过获取读取XML匹配ID得到武器名称
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        public static string GetWeaponName(int configId)
        {
            return string.Empty;
        }

        /// <summary>
        /// 通过配置ID获得Equip UI XML相关的数据
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        public static Equipui GetWeaponData(int configId)
        {
            // Delegates to EquipTool, using the config id as the equip key.
            return EquipTool.GetEquipuiDataByEquip(configId);
        }

        /// <summary>
        /// 需求是由武器的七位数字转换为二位数字转换为
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        public static int GetWeaponIcon(int configId)
        {
            return -1;
        }

        /// <summary>
        /// 获得武器射击范围
        /// </summary>
        /// <param name="configId"></param>
        /// <returns>返回射击范围</returns>
        public static int GetWeaponRange(int configId)
        {
            return -1;
        }

        public void InitToolItem()
        {
            // Resets the player's data and creates a fresh item tool before adding entries, so
            // each call rebuilds these entries from scratch.
            FightPlayerDataManager.Inst.OnPlayerReborn();
            FightPlayerDataManager.Inst.FightItemTool = new DataFightItemGain();
            List<DataItemForProp> propItems = GameProData.Inst().ItemsDataManager.propList;
            DataItemForProp itemProp;
            bool result = false;
            for (int i = 0; i < propItems.Count; i++)
            {
                itemProp = propItems[i];
                if (itemProp == null)
                    continue;
                // AddValue gets each item first; when it returns true the item is done. Only items
                // it rejects reach the trigger checks below, and triggers other than 5 and 6 are
                // ignored.
                result = FightPlayerDataManager.Inst.FightItemTool.AddValue(itemProp.baseItemData.triggerid,
                    itemProp.baseItemData.triggerParam);
                if (result)
                    continue;
                if (itemProp.baseItemData.triggerid == 5)
                {
                    FightRunData _rpg = new FightRunData();
                    PvePropUseData buffData1 = new PvePropUseData();
                    if (_rpg == null)
                    {
                        _rpg = new FightRunData();
                        buffData1 = new PvePropUseData();
                    }
                    FightHandle.CopyWeaponData(_rpg, BattleNormalConst.RPGID);
                    _rpg.serverID = BattleNormalConst.RPGID;
                    buffData1 = new PvePropUseData();
                    buffData1.id = BattleNormalConst.RPGID;
                    // The stack count is capped at 999; for example 1500 becomes 999. That count
                    // becomes both the clip and the reserve of the added weapon.
                    if (itemProp.curItemData.number > 999)
                    {
                        buffData1.num = 999;
                    }
                    else
                    {
                        buffData1.num = itemProp.curItemData.number;
                    }
                    _rpg.cartridge = buffData1.num;
                    _rpg.leaveCartridge = buffData1.num;
                    // The weapon's cooldown comes from curItemData.cdTime divided by 1000, while
                    // the health entry below uses itemProp.cd.
                    buffData1.maxCD = itemProp.curItemData.cdTime / 1000;
                    buffData1.cd = 0;
                    buffData1.picurl = "rpg";
                    useWeapon.AddWeapon(_rpg);
                    FightPlayerDataManager.Inst.AddSpecData(buffData1);
                }
                else if (itemProp.baseItemData.triggerid == 6)
                {
                    PvePropUseData buffData2 = new PvePropUseData();
                    if (buffData2 == null)
                    {
                        buffData2 = new PvePropUseData();
                    }
                    // Same 999 cap as above; the entry's addValue comes from the trigger
                    // parameter.
                    if (itemProp.curItemData.number > 999)
                    {
                        buffData2.num = 999;
                    }
                    else
                    {
                        buffData2.num = itemProp.curItemData.number;
                    }
                    buffData2.id = BattleNormalConst.AddHPID;
                    buffData2.maxCD = itemProp.cd / 1000;
                    buffData2.addValue = itemProp.baseItemData.triggerParam;
                    buffData2.picurl = "addHpPveData";
                    buffData2.cd = 0;
                    FightPlayerDataManager.Inst.AddSpecData(buffData2);
                }
            }
        }
        #endregion

        public static void AddWeaponsToPlayer(int weaponsId,bool isShow)
        {
            FightRunData weapon = GetFightWeaponFromXml(weaponsId);
            // Works on the room's current controller, not on this instance. The weapon is added to
            // the hand first, and when isShow is true and the weapon exists, the controller
            // switches to it and plays the weapon transition.
            NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.AddWeaponAtHand(weapon, true);
            if (isShow && weapon != null)
            {
                NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.ChangeHandToWeapon(weapon.serverID);
                NewRoom.RoomManager.Inst.ctrl.FPS_TransitionWeapon(weapon.serverID, FightTeam.TeamA);                
            }
        }
    }
}
