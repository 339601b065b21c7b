/*
 * The values run 90, 91 and 0x5c, which is 92.
 */
using System;
[Serializable]
public enum GashaponType
{
    Normal = 90,
    Yiyuan = 91,
    ZYCurrency = 0x5c
}
