/*
 * Accumulates fight buffs by type code and exposes them as multipliers or totals. Percentage stats
 * become factors around 1.0, maximum HP is added to the base BattleNormalConst.InitHp, and the
 * other values are passed through as stored.
 */
using System;
using UnityEngine;

namespace FightData
{
    public class DataFightItemGain
    {
        public enum GAIN
        {
            AddDamagPer    = 1,
            AddMaxHp       = 2,
            AddBodyArmor   = 3,
            AddSpeedPer    = 4,
            AddItemRPG     = 5,
            AddCurHp       = 6,
            ChangeSpeedPerTo =7
        }
        
        int _addDamagPer = 0;
        int _addMaxHp  = 0;
        int _addBodyArmor = 0;
        int _addSpeedPer  = 0;
        int _addItemRPG  = 0;
        int _addCurHp = 0;

        /// <summary>
        /// A stored bonus of 20 gives (100 + 20) / 100 = 1.2; a bonus of -100 gives 0.
        /// </summary>
        public float AddDamagPer { get{ return (100 + _addDamagPer) / 100.0f; } }
        public int AddMaxHp { get { return BattleNormalConst.InitHp + _addMaxHp; } }
        public int AddBodyArmor { get { return _addBodyArmor; } }
        public float AddSpeedPer { get{ return (100 + _addSpeedPer) / 100.0f; } }
        public int AddItemRPG { get { return _addItemRPG; } }
        public int AddCurHp { get { return _addCurHp; } }
        
        /// <summary>
        /// The first four types add to their totals and return true. AddItemRPG and AddCurHp
        /// replace their stored value and return false. ChangeSpeedPerTo replaces the speed bonus
        /// and returns true, and an unknown type changes nothing and returns true.
        /// </summary>
        public bool AddValue(int Type , int value)
        {
            switch (Type)
            {
                case ((int)GAIN.AddDamagPer):
                    _addDamagPer += value;
                    return true;

                case ((int)GAIN.AddMaxHp):
                    _addMaxHp += value;
                    return true;

                case ((int)GAIN.AddBodyArmor):
                    _addBodyArmor += value;
                    return true;

                case ((int)GAIN.AddSpeedPer):
                    _addSpeedPer += value;
                    return true;

                case ((int)GAIN.AddItemRPG):
                    _addItemRPG = value;
                    return false;

                case ((int)GAIN.AddCurHp):
                    _addCurHp = value;
                    return false;

                case ((int)GAIN.ChangeSpeedPerTo):
                    _addSpeedPer = value;
                    return true;

                default:
                    return true;
            }
        }
    }
}
