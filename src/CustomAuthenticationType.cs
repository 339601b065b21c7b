/*
 * Authentication provider kinds stored in one byte, with None at the byte maximum, 255.
 */
using System;

[Serializable]
public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,
    None = 255
}
