/*
 * Chinese-named and English-named direction enums aligned by value, 0 to 4.
 */
using System;
[Serializable]
public enum FightDirectionChineseType
{
    通用 = 0,
    向前 = 1,
    向右 = 2,
    向后 = 3,
    向左 = 4
}

public enum FightDirectionType
{
    None = 0,
    Forward = 1,
    Right = 2,
    Back = 3,
    Left = 4
}
