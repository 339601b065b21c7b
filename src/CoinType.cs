/*
 * Currency kinds; None is 100, so RMB follows as 101, and GOLD shares Gold's value 0.
 */
using System;
[Serializable]
public enum CoinType
{
    Gold,
    Diamond,
    Honor,
    None = 100,
    RMB,
    GOLD = Gold
}
