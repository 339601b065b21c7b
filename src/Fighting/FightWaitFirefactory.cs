/*
 * Select returns null for any baseId and manager, so no caller gets an IWaitForFire from it.
 */
using UnityEngine;
using Interface.Fight;

namespace Fighting
{
    /// <summary>
    /// Fight wait fire factory.
    /// 蓄力类型武器对象工厂，通过baseId创建对应武器类型的IWaitForFire
    /// </summary>
    public static class FightWaitFirefactory
    {
        public static IWaitForFire Select(int baseId, FightWeaponManager fwm)
        {
            IWaitForFire ff = null;

            return ff;
        }
    }
}
