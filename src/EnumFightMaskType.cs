/*
 * Chinese-named and English-named mask enums aligned by value, 0 to 2.
 */
using System;
[Serializable]
public enum FightMaskChineseType
{
    通用 = 0,
    上半身 = 1,
    下半身 = 2
}

public enum FightMaskType
{
    None = 0,
    Upper = 1,
    Lower = 2
}
