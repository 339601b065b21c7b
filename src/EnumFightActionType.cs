/*
 * A Chinese-named enum and an English-named enum that share values 0 to 10, member for member.
 */
using System;
[Serializable]
public enum FightActionChineseType
{
    通用 = 0,
    待机 = 1,
    跑步 = 2,
    射击 = 3,
    受击 = 4,
    装弹 = 5,
    拿出 = 6,
    死亡 = 7,
    死亡_2 = 8,
    死亡_3 = 9,
    Hit_2 = 10
}

public enum FightActionType
{
    None = 0,
    Idle = 1,
    Run = 2,
    Fire = 3,
    Hit = 4,
    Reload = 5,
    On = 6,
    Die = 7,
    Die_2 = 8,
    Die_3 = 9,
    Hit_2 = 10
}
