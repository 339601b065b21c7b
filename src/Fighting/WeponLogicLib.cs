/*
 * Maps a LogicType to a new weapon-logic object built around the given FightWeaponManager. Each
 * call creates a fresh instance, so callers do not share state through it.
 */
using UnityEngine;
using Interface.Fight;
using Fighting;

namespace Fighting
{
    public class WeponLogicLib
    {
        public static IWeponLogic Select(LogicType type, FightWeaponManager fwm)
        {
            IWeponLogic wl = null;

            switch (type)
            {
                case LogicType.KNIFE:
                    // KNIFE is served by SecondaryLogic.
                    wl = new SecondaryLogic(fwm);
                    break;

                case LogicType.EXPLOSIVE:
                    wl = new ExplosivesLogic(fwm);
                    break;

                case LogicType.SNIPE:
                    wl = new SnipeLogic(fwm);
                    break;

                case LogicType.SATCHEL:
                    wl = new SatchelLogic(fwm);
                    break;

                case LogicType.SHOTGUN:
                    wl = new ShotgunLogic(fwm);
                    break;

                default:
                    // Every unlisted LogicType falls back to MachineGunLogic, so Select never
                    // returns null.
                    wl = new MachineGunLogic(fwm);
                    break;
            }

            return wl;
        }
    }
}
