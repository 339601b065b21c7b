/*
 * A plain record of an armour item's image, quality and defence values, kept in the same field
 * order that DataFightWeapon.GetDefenseData writes.
 */
using UnityEngine;

namespace FightData
{
    public class DataFightDefense
    {
        public string imageUrl;
        public int quality;
        public int bodyArmor;
        public int headDef;
        public int bodyDef;
        public int boomDef;
        public int reduceGun;
        public int reduceHead;
        public int reduceBoom;
        public int configID;
        public int equipSoft;
    }
}
