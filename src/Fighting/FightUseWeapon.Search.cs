/*
 * Chooses weapons for FightUseWeapon by slot type, reading only its at-hand dictionary and last
 * normal weapon. Next and previous searches step from the last normal weapon's slot type through
 * FightHandle's slot-type order. With no last normal weapon, they take the first available of
 * Main, Secondary, Close and Throw.
 */
using Fighting;

namespace Fighting
{
    public class FightWponSearch:ObjDebug
    {
        //通过类型查找武器
        public int SearchServeridBySoft(FightUseWeapon use, NormalEnumClass.WeaponSoft soft)
        {
            // Returns the server ID of the first at-hand weapon with that slot type in dictionary
            // order, or -1 when none matches.
            foreach (var item in use.tempDic)
            {
                if (item.Value.equipSoft == soft)
                {
                    return item.Value.serverID;
                }
            }
            return -1;
        }
        
        //尝试下一个武器
        public int TryToNextWeapon(FightUseWeapon use)
        {
            Log("TryToNextWeapon", (null));
            int serverID = -1;
            FightRunData _lastWeapon = use.lastNorWponItem;
            Log("TryToNextWeapon -> " + _lastWeapon);
            NormalEnumClass.WeaponSoft soft = NormalEnumClass.WeaponSoft.Throw;
            if (_lastWeapon != null)
            {
                soft = _lastWeapon.equipSoft;
                // Each pass advances the slot type once and searches it, stopping at the first
                // hit; after three misses the result stays -1. The first pass already moves past
                // the last normal weapon's own slot type.
                for (int i = 0; i < 3; i++)//循环3次是为了回到最后一次检查初始武器
                {
                    if (serverID == -1)
                    {
                        soft = FightHandle.TryToNextWponSoft(soft);
                        serverID = SearchServeridBySoft(use, soft);
                    }
                    if (serverID != -1)
                    {
                        break;
                    }
                }
            }
            else
            {
                // This fallback applies when no last normal weapon is recorded, as right after
                // FightUseWeapon.Reflash clears the tracked IDs.
                serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Main);
                if (serverID == -1)
                {
                    serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Secondary);
                }
                if (serverID == -1)
                {
                    serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Close);
                }
                if (serverID == -1)
                {
                    serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Throw);
                }
                Log("TryToNextWeapon", (serverID.ToString()));
            }
            return serverID;
        }

        //寻找上一把武器
        public int TryToPreWeapon(FightUseWeapon use)
        {
            int serverID = -1;
            FightRunData _lastWeapon = use.lastNorWponItem;
            NormalEnumClass.WeaponSoft soft = NormalEnumClass.WeaponSoft.Throw;
            Log("TryToPreWeapon", (null));
            if (_lastWeapon != null)
            {
                soft = _lastWeapon.equipSoft;
                // Mirrors the next-weapon loop but steps backwards through slot types with
                // TryToPreWponSoft.
                for (int i = 0; i < 3; i++)//循环3次是为了回到最后一次检查初始武器
                {
                    if (serverID == -1)
                    {
                        soft = FightHandle.TryToPreWponSoft(soft);
                        serverID = SearchServeridBySoft(use, soft);
                    }
                    if (serverID != -1)
                    {
                        break;
                    }
                }
            }
            else
            {
                // The fallback order matches TryToNextWeapon, so with no last normal weapon both
                // directions pick the same weapon.
                serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Main);
                if (serverID == -1)
                {
                    serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Secondary);
                }
                if (serverID == -1)
                {
                    serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Close);
                }
                if (serverID == -1)
                {
                    serverID = SearchServeridBySoft(use, NormalEnumClass.WeaponSoft.Throw);
                }
                Log("TryToPreWeapon", (serverID.ToString()));
            }
            return serverID;
        }
    }
}
