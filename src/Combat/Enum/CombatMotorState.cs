/*
 * Motor states for combat movement. Idle aliases None at 5, and Stand is implicitly 6.
 */
using UnityEngine;
using System;

namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum CombatMotorState
    {
        Idling = 0,
        Walking = 1,
        Jumping = 2,
        Crouching = 3,
        KickLeging = 4,
        None = 5,
        Stand,
        Idle = None,
    }
}
