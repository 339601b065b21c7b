/*
 * Static holders shared across fight code: a sync flag, a direction integer, one SelfSkin and one
 * FightUseWeapon instance, and a method-name constant, all set when the class is first used.
 */
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using UnityEngine;

namespace Fighting
{
    /// <summary>
    /// Fight skada.
    /// </summary> 
    public class FightSkada
    {
        public static bool NEED_SYNC = true;

        public static int PRE_DIRECTION = 1;

        public static SelfSkin skin = new SelfSkin();

        public static FightUseWeapon useWeapon = new FightUseWeapon();

        public const string METHOD_SetCameraOriginalRotation = "SetCameraOriginalRotation";

        public static void Clear()
        {
        }
    }
}
