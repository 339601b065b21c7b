/*
 * Two serializable kinds, with Cross as 0 and Missile as 1.
 */
using System;
[Serializable]
public enum CrossType
{
    Cross,
    Missile
}
