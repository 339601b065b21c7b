/*
 * Room kinds numbered implicitly: None 0, Normal 1, Qualifying 2.
 */
using System;
[Serializable]
public enum FightRoomType
{
    None,
    Normal,
    Qualifying
}
