/*
 * Messages numbered implicitly, from NONE at 0 through SETREADY at 4.
 */
using System;
[Serializable]
public enum FightReadyMsg
{
    NONE,
    READYBTN,
    REMEMBER,
    CHOOSEALL,
    SETREADY
}
