/*
 * Chinese-named and English-named walk enums aligned by value, 0 to 3.
 */
using System;
[Serializable]
public enum FightWalkChineseType
{
    通用 = 0,
    待机 = 1,
    跑步 = 2,
    起跳 = 3
}

public enum FightWalkType
{
    None = 0,
    Idle = 1,
    Run = 2,
    Jump = 3
}
