/*
 * Starts at 1 and counts up, so RaidTri3 is 9 and BKO is set explicitly to 10.
 */
using System;
[Serializable]
public enum FightModeType
{
    Ath = 1,
    Trb,
    Inf,
    Prs,
    Gun,
    PVE,
    Raid,
    RaidMOBA,
    RaidTri3,
    BKO = 10
}
