/*
 * Explicit values 0 to 2, with None an alias that shares NONE's value 0.
 */
using System;

[Serializable]
public enum HitOtherEffectType
{
    NONE = 0,
    FIRST = 1,
    SECOND = 2,
    None = NONE
}
