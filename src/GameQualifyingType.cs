/*
 * Qualifying kinds Single 1 and Team 2; value 0 has no member.
 */
using System;

    [Serializable]
public enum GameQualifyingType
{
    Single = 1,
    Team = 2
}
