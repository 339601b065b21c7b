/*
 * Condition message kinds; KillMonster is 1, which leaves the default value 0 unnamed.
 */
using System;
[Serializable]
public enum ConditionMsg
{
    KillMonster = 1
}
