/*
 * Death causes stored in one byte, numbered 1 to 6, with None at 255.
 */
using System;
[Serializable]
public enum DeadType : byte
{
    Normal = 1,
    C4Kill = 2,
    Drop = 3,
    KillSelf = 4,
    BKOOut = 5,
    KICKLEGSKILL = 6,
    None = 0xff
}
