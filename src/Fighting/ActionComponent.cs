/*
 * Declares fighting enums for stance, weapon slot sort order, gun kind and weapon logic kind.
 */
using Combat.Controller;
using Combat.Data;
using Fighting;
using UnityEngine;
using TinyFrameWork;
using Interface;

namespace Fighting
{
    public enum ActionState
    {
        STAND,
        CROUCH,
        PRONE
    }

    public enum SortTypes
    {
        /// <summary>
        /// SortTypes starts at 1, so a default zero value matches no named slot.
        /// </summary>
        Primary = 1,
        Secondary = 2,
        Dagger = 3,
        Grenade = 4,
        Explosive = 5,
    }

    public enum GunType
    {
        MACHINE_GUN,
        GRENADE_LAUNCHER,
        SHOTGUN,
        KNIFE,
        S0
    }

    public enum LogicType
    {
        MACHINE_GUN,
        KNIFE,
        EXPLOSIVE,
        SATCHEL,
        SNIPE,
        SHOTGUN
    }
}
