/*
 * Pvp is 1 and Pve is 2; a default-initialized field holds the unnamed value 0.
 */
using System;

    [Serializable]
public enum GameType
{
    Pvp = 1,
    Pve = 2
}
