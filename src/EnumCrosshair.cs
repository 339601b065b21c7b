/*
 * Crosshair setting kinds; Circular is 1, so StyleType None follows implicitly as 2.
 */
using System;
[Serializable]
public enum CrosshairColorType
{
    White,
    Red = 1
}
[Serializable]
public enum CrosshairStyleType
{
    Normal,
    Circular = 1,
    None
}
[Serializable]
public enum CrosshairValueType
{
    IsShow,
    Distance,
    ColorType,
    StyleType
}
