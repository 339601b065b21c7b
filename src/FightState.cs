/*
 * Byte-backed state with just two members, None 0 and Finish 1.
 */
using System;

[Serializable]
public enum FightState : byte
{
    None,
    Finish
}
