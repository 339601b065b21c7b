/*
 * Two body enums whose members 0 to 2 align by value.
 */
using System;
[Serializable]
public enum FightBodyChineseType
{
    None = 0,
    站立 = 1,
    蹲下 = 2,
    起跳 = 3
}

public enum FightBodyType
{
    None = 0,
    Stand = 1,
    Crouch = 2
}
