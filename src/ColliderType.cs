/*
 * Collider shape kinds numbered explicitly from 1, so value 0 names no member.
 */
using System;
[Serializable]
public enum ColliderType
{
    Collider = 1,
    Sphere = 2
}
