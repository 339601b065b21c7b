/*
 * Works out which weapon server ID a player should switch to, reading the weapon cache's tempDic
 * entries by slot (weaponsoft) or by throwable subclass. TryToWeapon and TryToThrow start from the
 * last item held and step through a fixed three-member cycle in the chosen Query direction,
 * stopping at the first step whose slot or subtype has an entry. With no last item, they fall back
 * to the first filled slot in Main, Secondary, Melee, Throw order. The step tables are static and
 * pure, and the instance methods only read the cache, so the shared Init instance holds no state.
 * Each lookup gives -1 when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;

namespace Combat.Data
{
    public class WponQuery
    {
        // 属性
        static WponQuery mInit;

        /// <summary>
        /// Created on first access and returned on every later access.
        /// </summary>
        public static WponQuery Init
        {
            get
            {
                return mInit == null ? mInit = new WponQuery() : mInit;
            }
        }

        /// <summary>
        /// Direction of the cycle; Next and Pre walk the slot and throwable tables in opposite
        /// orders.
        /// </summary>
        public enum Query
        {
            Pre,
            Next,
        }

        /// <summary>
        /// 通过主武器，副武器，近战武器，手雷的顺序查询
        /// </summary>
        public int SearchServeridBySoft(PlayerWponCache use, WponSoft soft)
        {
            // Returns the baseID of the first entry, in tempDic enumeration order, whose slot
            // equals soft; when two items share a slot, whichever comes first wins.
            foreach (KeyValuePair<int, FightRunData> item in use.tempDic)
            {
                if (item.Value.curForm.ui.weaponsoft == (int)soft)
                {
                    return item.Value.baseID;
                }
            }
            // -1 means no item occupies that slot; callers test for it before trying the next
            // slot.
            return -1;
        }

        /// <summary>
        /// 通过投掷类下的子武器类型查询，比如 手雷，闪光弹
        /// </summary>
        public int SearchServeridByWponType(PlayerWponCache use, WponType type)
        {
            // Same scan as SearchServeridBySoft but matched against the subclass, which separates
            // throwable kinds that share the throw slot.
            foreach (KeyValuePair<int, FightRunData> item in use.tempDic)
            {
                if (item.Value.curForm.ui.subclass == (int)type)
                {
                    return item.Value.baseID;
                }
            }
            return -1;
        }

        /// <summary>
        /// 尝试投掷类武器的查询
        /// </summary>
        public int TryToThrow(PlayerWponCache use ,Query query)
        {
            // Starts at -1 so that QueryThrow's loop knows nothing has been found yet.
            int baseID = -1;
            // The cycle starts from the throwable last held, not from the weapon in hand.
            FightRunData curGrenade = use.lastGrenadeItem;
            // 如果玩家装备了投掷类武器，则获取当前装备的投掷类武器
            if (curGrenade != null)
            {
                // Only this branch uses query; the fallback below ignores the direction.
                QueryThrow(use, query, curGrenade, ref baseID);
            }
            else
            {
                // Fallback order is Main, Secondary, Melee, Throw, and each step runs only while
                // the earlier ones returned -1.
                baseID = SearchServeridBySoft(use, WponSoft.Main);
                if (baseID == -1)
                {
                    baseID = SearchServeridBySoft(use, WponSoft.Secondary);
                }
                if (baseID == -1)
                {
                    baseID = SearchServeridBySoft(use, WponSoft.Melee);
                }
                if (baseID == -1)
                {
                    baseID = SearchServeridBySoft(use, WponSoft.Throw);
                }
            }
            return baseID;
        }

        /// <summary>
        /// 尝试主要武器的查询
        /// </summary>
        public int TryToWeapon(PlayerWponCache use, Query query)
        {
            int baseID = -1;
            FightRunData curWeaponItem = use.lastNorWponItem;
            // This initial value is used only when curWeaponItem is null, and in that case soft is
            // not read afterwards.
            WponSoft soft = WponSoft.Throw;
            // 如果玩家有装备主要武器，则先淘取自己装备的主要武器
            if (curWeaponItem != null)
            {
                // The held item's slot decides which cycle is walked: throwable subtypes or the
                // three ordinary slots.
                soft = (WponSoft)curWeaponItem.curForm.ui.weaponsoft;
                // 如果此时是投掷类武器
                if (soft == WponSoft.Throw)
                {
                    QueryThrow(use, query, curWeaponItem, ref baseID);
                }
                else
                {
                    // Three steps cover the two other slots and then the current one; for example,
                    // from Secondary with Next the order is Melee, Main, Secondary. The Throw slot
                    // is not tried, so a cache holding only throwables gives -1 here.
                    QueryWpon(use, query, ref soft, ref baseID);
                }
            }
            else
            {
                baseID = SearchServeridBySoft(use, WponSoft.Main);
                if (baseID == -1)
                {
                    baseID = SearchServeridBySoft(use, WponSoft.Secondary);
                }
                if (baseID == -1)
                {
                    baseID = SearchServeridBySoft(use, WponSoft.Melee);
                }
                if (baseID == -1)
                {
                    baseID = SearchServeridBySoft(use, WponSoft.Throw);
                }
            }
            return baseID;
        }

        /// <summary>
        /// 尝试淘取投掷类的武器
        /// </summary>
        void QueryThrow(PlayerWponCache use, Query query, FightRunData curWeaponItem, ref int baseID)
        {
            // For example, Next from Grenade tries Flashbomb, then Smokebomb, then Grenade again,
            // so the third step can land back on the held subtype. An unknown subclass maps to
            // Grenade first.
            WponType type = (WponType)curWeaponItem.curForm.ui.subclass;
            for (int i = 0; i < 3; i++)
            {
                // This guard and the break below both end the search at the first ID found,
                // leaving baseID unchanged after that.
                if (baseID == -1)
                {
                    switch (query)
                    {
                        case Query.Next:
                            type = TryToNextThrowSoft(type);
                            break;
                        case Query.Pre:
                            type = TryToPreThrowSoft(type);
                            break;
                    }
                    baseID = SearchServeridByWponType(use, type);
                }
                if (baseID != -1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 尝试淘取基本武器
        /// </summary>
        void QueryWpon(PlayerWponCache use, Query query, ref WponSoft soft, ref int baseID)
        {
            // soft is passed by ref and is left at the last slot tried.
            for (int i = 0; i < 3; i++)
            {
                if (baseID == -1)
                {
                    switch (query)
                    {
                        case Query.Next:
                            soft = TryToNextWponSoft(soft);
                            break;
                        case Query.Pre:
                            soft = TryToPreWponSoft(soft);
                            break;
                    }
                    baseID = SearchServeridBySoft(use, soft);
                }
                if (baseID != -1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 后退尝试获取武器栏位
        /// </summary>
        public static WponSoft TryToNextWponSoft(WponSoft soft)
        {
            // Next order is Main → Secondary → Melee → Main; any other value, including Throw,
            // maps to Throw, which then maps to itself.
            switch (soft)
            {
                case WponSoft.Main:
                    return WponSoft.Secondary;
                case WponSoft.Secondary:
                    return WponSoft.Melee;
                case WponSoft.Melee:
                    return WponSoft.Main;
                default:
                    return WponSoft.Throw;
            }
        }

        /// <summary>
        /// 前进尝试获取武器栏位
        /// </summary>
        public static WponSoft TryToPreWponSoft(WponSoft soft)
        {
            // Reverse of TryToNextWponSoft: Main → Melee → Secondary → Main, with any other value
            // going to Throw.
            switch (soft)
            {
                case WponSoft.Main:
                    return WponSoft.Melee;
                case WponSoft.Secondary:
                    return WponSoft.Main;
                case WponSoft.Melee:
                    return WponSoft.Secondary;
                default:
                    return WponSoft.Throw;
            }
        }

        /// <summary>
        /// 后退尝试获取当前栏位的武器
        /// </summary>
        public static WponType TryToPreThrowSoft(WponType type)
        {
            // Pre order is Grenade → Smokebomb → Flashbomb → Grenade; any other subtype restarts
            // at Grenade.
            switch (type)
            {
                case WponType.Grenade:
                    return WponType.Smokebomb;
                case WponType.Flashbomb:
                    return WponType.Grenade;
                case WponType.Smokebomb:
                    return WponType.Flashbomb;
                default:
                    return WponType.Grenade;
            }
        }

        /// <summary>
        /// 前进尝试获取当前栏位的武器
        /// </summary>
        public static WponType TryToNextThrowSoft(WponType type)
        {
            // Next order is Grenade → Flashbomb → Smokebomb → Grenade, the reverse of
            // TryToPreThrowSoft; other subtypes map to Grenade.
            switch (type)
            {
                case WponType.Grenade:
                    return WponType.Flashbomb;
                case WponType.Flashbomb:
                    return WponType.Smokebomb;
                case WponType.Smokebomb:
                    return WponType.Grenade;
                default:
                    return WponType.Grenade;
            }
        }
    }
}
