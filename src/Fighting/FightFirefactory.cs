/*
 * Select returns null for every baseId and manager passed in.
 */
using UnityEngine;
using Interface.Fight;
namespace Fighting
{
    public static class FightFirefactory
    {
        public static IFire Select(int baseId, FightWeaponManager fwm)
        {
            IFire ff = null;

            return ff;
        }
    }

}
