/*
 * Three settings numbered implicitly: NONE 0, DEFAULT 1, EXITGAME 2.
 */
using System;

[Serializable]
public enum GameSystemSet
{
    NONE,
    DEFAULT,
    EXITGAME
}
