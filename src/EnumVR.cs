/// <summary>
/// VR modes are stored in a byte and numbered from 1, and VR device types are numbered from 0.
/// </summary>
public enum EVRMode : byte
{
    Normal = 1,
    VRCardboard = 2,
    VRGear = 3,
    NibiruVR = 4
}

public enum EVRType
{
    Gear = 0,
    CardBord = 1
}
