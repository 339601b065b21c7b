/*
 * Stat multipliers for a UAV: the inherited damage, speed and hp fields plus weight and fire rate,
 * all starting at 1 except speed, which starts at 0.
 */
using UnityEngine;
using Combat.Data;

namespace Combat.UAV
{
    using static CombatAddition;
    public class UAVAddition : Addition
    {
        //追加属性：重量
        public float upWeight = 1f;
        //追加属性：攻击频率
        public float upFspeed = 1f;
        public UAVAddition()
            : base()
        {
            upDamage = 1f;
            upSpeed = 0f;
            upHp = 1f;
            upWeight = 1f;
            upFspeed = 1f;
        }
    }
}
