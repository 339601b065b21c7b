using UnityEngine;

public enum WeaponPos
{
    /// <summary>
    /// All is 0 by position, and PrimaryWeapon is 1.
    /// </summary>
    All,                // 全部
    PrimaryWeapon,      // 主武器
    SubWeapon,          // 副武器
    MeleeWeapon,        // 近战武器
    O4,                 // 额外预留
    O3,                 // 额外预留
    O5,                 // 额外预留
    Armor,              // 防具
    Helmet,             // 头盔
}
