/*
 * Byte move directions: 0 is none, 1–8 are four straight and four diagonal moves, and STOP is
 * implicitly 9. NONE aliases None.
 */
using UnityEngine;
using System;

namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum MoveDirection : byte
    {
        None = 0,
        FORWARD = 1,
        BACK = 2,
        LEFT = 3,
        RIGHT = 4,
        LEFT_FORWARD = 5,
        RIGHT_FORWARD = 6,
        LEFT_BACK = 7,
        RIGHT_BACK = 8,
        STOP,
        NONE = None,
    }
}
