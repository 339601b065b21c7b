/*
 * Damage value kinds: Percent is 1, and FixedValue follows implicitly as 2.
 */
using System;
[Serializable]
public enum DamageValueType
{
    Percent = 1,
    FixedValue
}
