/*
 * Tracks one player's weapons. _wponDic holds every FightRunData built so far and _tempDic holds
 * the weapons carried now. Separate ids record the weapon in hand, the previous one, the last
 * non-throw weapon and the last throwable. Reflash rebuilds the carried set from a package of ids
 * and picks the starting weapon, ChangeHandToWeapon switches hands and updates the remembered ids,
 * and AddWeaponAtHandAndThrow, RemoveWponAtHand and WillThrowWpon change the carried set. Next and
 * previous searches go through WponQuery.Init, an id of -1 means none, and weapon changes
 * broadcast FshFightChangeWpon.
 */
using System;
using System.Collections.Generic;
using Fighting;

namespace Combat.Data
{
    /// <summary>
    ///玩家的武器仓库
    /// </summary>
    public class PlayerWponCache : ObjDebug
    {
        /// <summary>
        /// Passed to every FightRunData that Reflash creates, so all of those weapons share this
        /// one FightVip.
        /// </summary>
        public FightVip vip = new FightVip();
        public SkinData skin = new SkinData();

        WponQuery search { get { return WponQuery.Init; } }

        public Dictionary<int, FightRunData> tempDic { get { return _tempDic; } }
        public Dictionary<int, FightRunData> throwDic { get { return _throwDic; } }

        /// <summary>
        /// Each of these ids is a key into _tempDic, and -1 means none. GetWeaponAtHand returns
        /// null for any id that is not carried.
        /// </summary>
        private int _lastNorWponSID = -1;
        private int _lastGrenadeSID = -1;
        private int _curWponSID = -1;
        private int _lastWponSID = -1;

        private Dictionary<int, FightRunData> _tempDic;
        private Dictionary<int, FightRunData> _throwDic;
        /// <summary>
        /// Entries survive Reflash, which reuses them instead of parsing the equipment again. Only
        /// Clear or AddWeaponAtHandAndThrow-independent AddWeaponToCache change them here.
        /// </summary>
        private Dictionary<int, FightRunData> _wponDic;

        public int curWponSID { get { return _curWponSID; } }
        public int lastWponSID { get { return _lastWponSID; } }
        public int lastNorWponSID { get { return _lastNorWponSID; } }
        public int lastGrenadeSID { get { return _lastGrenadeSID; } }

        /// <summary>
        /// These look the stored ids up on every read, so they become null once the weapon leaves
        /// _tempDic.
        /// </summary>
        public FightRunData curWeaponItem { get { return GetWeaponAtHand(_curWponSID); } }
        public FightRunData lastWeaponItem { get { return GetWeaponAtHand(_lastWponSID); } }
        public FightRunData lastNorWponItem { get { return GetWeaponAtHand(_lastNorWponSID); } }
        public FightRunData lastGrenadeItem { get { return GetWeaponAtHand(_lastGrenadeSID); } }

        public PlayerWponCache()
        {
            //初始化随身武器
            _tempDic = new Dictionary<int, FightRunData>();
            //初始化投掷物 存储结构
            _throwDic = new Dictionary<int, FightRunData>();
            //总体的武器数据
            _wponDic = new Dictionary<int, FightRunData>();
        }

        public virtual void Clear()
        {
            _wponDic.Clear();
            _throwDic.Clear();
            _tempDic.Clear();
        }

        public void Reflash(int[] wponPackge, int baseID = -1)
        {
            //初始化随身武器
            _throwDic.Clear();
            _tempDic.Clear();

            //重置选中的武器
            _curWponSID = -1;
            _lastWponSID = -1;
            _lastNorWponSID = -1;
            _lastGrenadeSID = -1;
            int curWponID = -1;
            // softType starts at 100, so a weapon becomes the starting weapon only if its
            // weaponsoft is below 100 and below every earlier one. A tie keeps the first. For
            // example, soft values 3, 1 and 2 select the second weapon.
            int softType = 100;
            int weaponSoft = 100;

            // A null package leaves nothing carried and every id at -1, and returns without
            // broadcasting.
            if (wponPackge == null)
            {
                return;
            }

            //装载随身的武器
            for (int i = 0; i < wponPackge.Length; i++)
            {
                curWponID = wponPackge[i];

                FightRunData runTimeData = null;
                if (_wponDic.ContainsKey(curWponID))
                {
                    runTimeData = _wponDic[curWponID];
                }
                else
                {
                    runTimeData = new FightRunData(curWponID, vip);
                    _wponDic.Add(curWponID, runTimeData);
                }

                // A duplicate id in the package makes Add throw ArgumentException. Each carried
                // weapon is reset, so it starts in Form1.
                _tempDic.Add(curWponID, runTimeData);
                _tempDic[curWponID].Reset();

                weaponSoft = _tempDic[curWponID].curForm.ui.weaponsoft;

                //标记投掷物位置
                if (_lastGrenadeSID == -1 && weaponSoft == (int)Combat.Enum.WponSoft.Throw)
                {
                    _lastGrenadeSID = curWponID;
                }

                //标记开始拿的武器
                if (weaponSoft < softType)
                {
                    softType = _tempDic[curWponID].curForm.ui.weaponsoft;
                    // curWeaponItem looks this baseID up in _tempDic, which is keyed by package
                    // ids, so it resolves only when the two match.
                    _curWponSID = _tempDic[curWponID].baseID;
                }
            }

            // The last normal id is set only when the starting weapon is not a throwable.
            if (curWeaponItem != null && curWeaponItem.curForm.ui.weaponsoft != (int)Combat.Enum.WponSoft.Throw)
            {
                _lastNorWponSID = _curWponSID;
            }

            //试着切换上一武器
            _lastWponSID = TryToNextWeapon();

            //发送事件
            EventNotify.Broadcastmsg((ushort)GameMode.FshFightChangeWpon);
        }

        /// <summary>
        /// 把手上换成主武器
        /// </summary>
        public void ChangeHandToWeapon()
        {
            // Returns to the last non-throw weapon. If that id is not carried, the overload below
            // sets the current id to 0.
            ChangeHandToWeapon(_lastNorWponSID);
            _lastWponSID = TryToNextWeapon();
        }

        public void ChangeHandToWeapon(int baseID)
        {
            if (!_tempDic.ContainsKey(baseID))
            {
                // For an id that is not carried, the current id becomes 0 rather than -1, and no
                // event is broadcast.
                _curWponSID = 0;
                CheckWeaponCartridge();
                return;
            }
            var curWeapon = GetWeaponAtHand(baseID);

            Combat.Enum.WponSoft soft = (Combat.Enum.WponSoft)curWeapon.curForm.ui.weaponsoft;

            // A throwable updates the grenade id, C4 updates neither id, and any other weapon
            // updates the last normal id.
            if (soft == Combat.Enum.WponSoft.Throw)
            {
                _lastGrenadeSID = baseID;
            }
            else if (soft != Combat.Enum.WponSoft.C4)
            {
                _lastNorWponSID = baseID;
            }

            // Selecting the weapon already in hand leaves _lastWponSID unchanged.
            if (_curWponSID != baseID)
            {
                //检测武器换手
                _lastWponSID = _curWponSID;
                //防止用荣耀战斧换坦克手出问题
                if (!_tempDic.ContainsKey(_lastWponSID))
                {
                    _lastWponSID = TryToNextWeapon();
                }
            }

            _curWponSID = baseID;
            // Runs after the current id is set, so it inspects the newly selected weapon.
            CheckWeaponCartridge();

            //发送事件
            EventNotify.Broadcastmsg((ushort)GameMode.FshFightChangeWpon);
        }


        /// <summary>
        /// 将武器添加到缓存中，以便 快速换武器
        /// </summary>
        /// <param name="value"></param>
        public void AddWeaponToCache(FightRunData value)
        {
            // Inserts or replaces the entry keyed by baseID, and a later Reflash then reuses this
            // object.
            if (value == null) return;

            if (!_wponDic.ContainsKey(value.baseID))
            {
                _wponDic.Add(value.baseID, null);
            }

            _wponDic[value.baseID] = value;
        }

        public FightRunData AddWeaponAtHandAndThrow(FightRunData item)
        {
            if (item == null) return null;

            Combat.Enum.WponSoft soft = (Combat.Enum.WponSoft)item.curForm.ui.weaponsoft;
            FightRunData removeItem = null;

            // A throwable is merged into the first carried weapon with the same subclass through
            // AlonePlus and is not added itself. With no match nothing changes, and null is
            // returned in both cases.
            if (soft == Combat.Enum.WponSoft.Throw)
            {
                foreach (var kv in _tempDic)
                {
                    if (kv.Value.curForm.ui.subclass == item.curForm.ui.subclass)
                    {
                        kv.Value.curForm.Primary.dyn.AlonePlus(item.curForm.Primary.dyn);
                        break;
                    }
                }
            }

            else
            {
                // Any other weapon replaces the first carried weapon with the same weaponsoft,
                // keeping one weapon per soft value. The replaced weapon is returned, and the new
                // item is stored under its baseID.
                foreach (var kv in _tempDic)
                {
                    if (kv.Value.curForm.ui.weaponsoft == item.curForm.ui.weaponsoft)
                    {
                        removeItem = kv.Value;
                        break;
                    }
                }
                if (removeItem != null) _tempDic.Remove(removeItem.baseID);

                _tempDic.Add(item.baseID, item);
            }

            return removeItem;
        }

        /// <summary>
        /// 从中心仓库移除武器 ( 指向性以武器ID为标准  )
        /// </summary>
        public FightRunData RemoveWponAtHand(int baseID)
        {
            if (_tempDic.ContainsKey(baseID))
            {
                // If the removed id is the grenade id, a new throwable is searched for. Otherwise,
                // if it is the last normal id, a new weapon is searched for.
                if (lastGrenadeSID == baseID)
                {
                    _lastGrenadeSID = TryToNextThrow();
                }
                else if (_lastNorWponSID == baseID)
                {
                    _lastNorWponSID = TryToNextWeapon();
                }
                _tempDic.Remove(baseID);
            }
            else LogError("ThrowWeaponByID", string.Format("Not Found {0}", baseID));

            return null;
        }

        public FightRunData GetWeaponAtHand(Combat.Enum.WponSoft weaponSoft)
        {
            // Returns the first match in dictionary enumeration order, or null if none matches.
            foreach (KeyValuePair<int, FightRunData> pair in _tempDic)
            {
                if (pair.Value.curForm.ui.weaponsoft == (int)weaponSoft)
                {
                    return pair.Value;
                }
            }

            return null;
        }

        public List<FightRunData> GetWeaponListAtHand(Combat.Enum.WponSoft weaponSoft)
        {
            // Builds a new list on each call. It is empty when nothing matches.
            List<FightRunData> outList = new List<FightRunData>();
            foreach (KeyValuePair<int, FightRunData> pair in _tempDic)
            {
                if (pair.Value.curForm.ui.weaponsoft == (int)weaponSoft)
                {
                    outList.Add(pair.Value);
                }
            }

            return outList;
        }

        public FightRunData GetWeaponAtHand(int baseID)
        {
            // Unknown ids, including -1, give null instead of throwing.
            if (_tempDic.ContainsKey(baseID))
            {
                return _tempDic[baseID];
            }
            return null;
        }

        /// <summary>
        /// 武器搜索--- 下一个武器
        /// </summary>
        /// <returns></returns>
        public int TryToNextWeapon()
        {
            // search returns WponQuery.Init on each access, and this cache is passed in so the
            // query can read its carried set.
            return search.TryToWeapon(this, WponQuery.Query.Next);
        }

        /// <summary>
        /// 武器搜索---上一个武器
        /// </summary>
        /// <returns></returns>
        public int TryToPreWeapon()
        {
            return search.TryToWeapon(this, WponQuery.Query.Pre);
        }

        /// <summary>
        /// 投掷武器搜索---下一个武器
        /// </summary>
        /// <returns></returns>
        public int TryToNextThrow()
        {
            return search.TryToThrow(this, WponQuery.Query.Next);
        }

        /// <summary>
        /// 投掷武器搜索---上一个武器
        /// </summary>
        /// <returns></returns>
        public int TryToPreThrow()
        {
            return search.TryToThrow(this, WponQuery.Query.Pre);
        }

        public bool Contanier(Combat.Enum.WponSoft weaponSoft)
        {
            foreach (KeyValuePair<int, FightRunData> pair in _tempDic) if (pair.Value.curForm.ui.weaponsoft == (int)weaponSoft) return true;

            return false;
        }

        /// <summary>
        /// 武器栏 是否 至少有两个槽的武器
        /// </summary>
        /// <returns></returns>
        public bool CanThrowGun()
        {
            // Counts carried weapons that are neither C4 nor throwables. For example, two guns and
            // a grenade give 2, which is true, while one gun and a grenade give 1, which is false.
            int weaponNum = 0;
            foreach (KeyValuePair<int, FightRunData> pair in _tempDic)
            {
                Combat.Enum.WponSoft wponSoft = (Combat.Enum.WponSoft)pair.Value.curForm.ui.weaponsoft;
                if (wponSoft != Combat.Enum.WponSoft.C4 && wponSoft != Combat.Enum.WponSoft.Throw)
                    weaponNum++;
            }

            return weaponNum > 1;
        }

        private void CheckWeaponCartridge()
        {
            var weapon = curWeaponItem;
            if (weapon == null)
                return;

            var d = weapon.curForm.Primary.dyn;

            // Nothing happens while the magazine still holds rounds. A switch is searched for only
            // when the magazine and the reserve are both empty.
            if ((int)d.cartridge > 0)
                return;
            //替弹为空检查换武器
            if ((int)d.leaveCartridge == 0 && (int)d.cartridge == 0)
            {
                TryToNextWeapon();
            }
        }

        public int GetWponByWponSoft(Combat.Enum.WponSoft weaponSoft)
        {
            var w = GetWeaponAtHand(weaponSoft);

            if (w == null)
                return -1;

            int baseID = w.baseID;

            // Also returns -1 when the weapon is stored under a key other than its own baseID.
            if (!_tempDic.ContainsKey(baseID))
                return -1;

            return baseID;
        }

        /// <summary>
        /// Returns the weapon after taking it out of the carried set, or null if it is not carried.
        /// It stays in _wponDic, so a later Reflash can reuse it.
        /// </summary>
        public FightRunData WillThrowWpon(int baseID)
        {
            if (!_tempDic.ContainsKey(baseID))
                return null;

            FightRunData wpon = _tempDic[baseID];

            // While the previous weapon is still carried, _lastWponSID is recomputed by a search
            // before the removal.
            if (_tempDic.ContainsKey(_lastWponSID))
                _lastWponSID = TryToNextWeapon();

            _tempDic.Remove(baseID);

            return wpon;
        }


        public override string ToString()
        {
            return string.Format("[WponCache curWpon={0} , lastWpon={1}, temp={2}, ]", _curWponSID, _lastWponSID, _tempDic.ToLog());
        }
    }
}
