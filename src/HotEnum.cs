/*
 * Two ushort codes with explicit hexadecimal values; value 0 is not a member.
 */
using System;
[Serializable]
public enum HotEnum : ushort
{
    UPDATE_GOOGLE_RANK = 0x8235,
    UNLOCK_ACHIEVE = 0xad9c
}
