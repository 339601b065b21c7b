using UnityEngine;

public enum WeaponType
{
    None = 0,
    Gun = 1,
    Melee = 2,
    Bomb = 3,
    Armor = 4,
    Model = 5,
    Debris = 6,
    Box = 7,
    /// <summary>
    /// Values 8 to 13 match the same-named members of ConfigureType.
    /// </summary>
    item = 8, // 道具
    part = 9, // 配件
    Special = 10, // 特战武器
    Gift = 11, // 礼包
    portrait = 12,  // 肖像
    fightItem = 13,   //战斗道具
    /// <summary>
    /// Weapon kinds compared with a weaponsoft: the values of WponSoft.Main, Secondary and Melee.
    /// </summary>
    primary = 1,
    secondary = 2,
    Knife = 3,
    Jetpack = 17,
    Parachute,
    Equip_MakingFire,
}
