/*
 * Holds per-area defence values for body armour, with the armour total starting at 1000.
 */
using UnityEngine;

namespace FightData
{
    public class DataBodyArmorItem
    {
       public int headDef;
       public int bodyDef;
       public int boomDef;
       public int bodyArmor = 1000;
    }
}
