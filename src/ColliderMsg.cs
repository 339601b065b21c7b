/*
 * Serializable collider message kinds; SupplyBullet takes the implicit value 0.
 */
using System;
[Serializable]
public enum ColliderMsg
{
    SupplyBullet
}
