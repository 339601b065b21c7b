/*
 * Internal enum, usable only inside this assembly; All is 0 and Team is 1.
 */
using System;
[Serializable]
internal enum FightChatType
{
    FightChatType_All = 0,
    FightChatType_Team = 1
}
