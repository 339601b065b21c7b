/*
 * Four members numbered implicitly, from None at 0 through HitFx at 3.
 */
using System;
[Serializable]
public enum FxType
{
    None,
    Normal,
    AttackFx,
    HitFx
}
