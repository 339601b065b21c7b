/*
 * Byte enum with Empty at 255; All resets the count to 3, so ALL is 4 and the members up to team01
 * run on to 10.
 */
using System;

[Serializable]
public enum FightTeam : byte
{
    None,
    TeamA,
    TeamB,
    Empty = 0xff,
    All = 3,
    ALL,
    Neutral,
    MonsterTeam,
    TeamNone,
    NONE,
    right,
    team01
}
