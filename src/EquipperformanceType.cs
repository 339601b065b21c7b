/*
 * Primary is 0 and Append is 1; Normal is an alias of Primary with value 0.
 */
using System;
[Serializable]
public enum EquipperformanceType
{
    Primary,
    Append,
    Normal = Primary
}
