/*
 * Condition kinds numbered 1 to 5; a default-initialized field holds the unnamed value 0.
 */
using System;
[Serializable]
public enum ConditionType
{
    TimeUp = 1,
    KillNum = 2,
    BossKill = 3,
    ReachPos = 4,
    NpcReachPos = 5
}
