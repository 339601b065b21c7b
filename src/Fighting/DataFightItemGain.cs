using UnityEngine;
namespace Fighting
{
    /// <summary>
    /// Collects one fighter's in-battle item bonuses; getters turn stored percentages into
    /// multipliers.
    /// </summary>
    public class DataFightItemGain
    {
        private int _addDamagPer = 0;//伤害加成%
        private int _addMaxHp = 0;//增加生命上限
        private int _addBodyArmor = 0;//附加护甲
        private int _addSpeedPer = 0;//移动速度加成%
        private int _addItemRPG = 0;//1,2火箭筒,3手雷,4震荡手雷,5闪雷
        private int _addCurHp = 0;//增加血量

        public enum GAIN
        {
            AddDamagPer = 1,//伤害加成%
            AddMaxHp = 2,//增加生命上限
            AddBodyArmor = 3,//附加护甲
            AddSpeedPer = 4,//移动速度加成%
            AddItemRPG = 5,//1,2火箭筒,3手雷,4震荡手雷,5闪雷
            AddCurHp = 6,//增加血量
            ChangeSpeedPerTo = 7,  //修改加成的速度为 , 数值 = 1000 + value
        }

        /// <summary>
        /// 伤害,随加成改变
        /// </summary>
        public float AddDamagPer { get { return (100 + _addDamagPer) / 100f; } }
        /// <summary>
        /// Character hp with addition.
        /// </summary>
        public int AddMaxHp { get { return BattleNormalConst.InitHp + _addMaxHp; } }
        /// <summary>
        /// Character add body armor
        /// </summary>
        public int AddBodyArmor { get { return _addBodyArmor; } }
        /// <summary>
        /// 移动速度,最后值通过实际值乘以它，随加成改变
        /// </summary>
        public float AddSpeedPer { get { return (100 + _addSpeedPer) / 100f; } }

        /// <summary>
        /// RPG 激光  雷管
        /// </summary>
        /// <value>The type of the add item RP.</value>
        public int AddItemRPG { get { return _addItemRPG; } }
        public int AddCurHp { get { return _addCurHp; } }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <returns><c>true</c>, if value was added, <c>false</c> otherwise.</returns>
        public bool AddValue(int Type, int value)
        {
            switch (Type)
            {
                case (int)GAIN.AddDamagPer:
                    // Damage, max hp and speed gains add up across calls, e.g. two speed gains of
                    // 10 give AddSpeedPer 1.2.
                    _addDamagPer = _addDamagPer + value;
                    return true;

                case (int)GAIN.AddMaxHp:
                    _addMaxHp = _addMaxHp + value;
                    return true;

                case (int)GAIN.AddBodyArmor:
                    // Each armor gain adds a fixed 50; value is not used.
                    _addBodyArmor = _addBodyArmor + 50;
                    return true;

                case (int)GAIN.AddSpeedPer:
                    _addSpeedPer = _addSpeedPer + value;
                    return true;

                // Item and current hp replace the previous value instead of adding to it.
                case (int)GAIN.AddItemRPG:
                    _addItemRPG = value;
                    return false;

                case (int)GAIN.AddCurHp:
                    _addCurHp = value;
                    return false;
                // Sets the speed bonus outright, dropping earlier gains: value 30 gives
                // AddSpeedPer 1.3.
                case (int)GAIN.ChangeSpeedPerTo:
                    _addSpeedPer = value;
                    return true;
                // Unknown types leave every field unchanged.
                default:
                    break;
            }
            return true;
        }

        public override string ToString()
        {
            return string.Format("[DataFightItemGain: AddDamagPer={0}, AddMaxHp={1}, AddBodyArmor={2}, AddSpeedPer={3}, AddItemRPG={4}, AddCurHp={5}]", AddDamagPer, AddMaxHp, AddBodyArmor, AddSpeedPer, AddItemRPG, AddCurHp);
        }
    }

}
