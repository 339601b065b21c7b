/*
 * Byte enum of five members numbered 0 to 4 in declaration order.
 */
using System;
[Serializable]
public enum FightWin : byte
{
    Setting,
    ReadyGo,
    FightInfo,
    FightResult,
    FightUIManage
}
