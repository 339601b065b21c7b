/*
 * A single disconnect code whose explicit hexadecimal value fits the ushort underlying type.
 */
using System;
[Serializable]
public enum Disconnect : ushort
{
    PHOTON_DISCONNECT = 0x9c40
}
