/*
 * Chinese-named and English-named weapon enums aligned by value from 0 to 10; only
 * FightWeaponChineseType is marked Serializable.
 */
using System;
[Serializable]
public enum FightWeaponChineseType
{
    通用 = 0,
    手枪 = 1,
    长枪 = 2,
    近战武器 = 3,
    手雷 = 4,
    火箭筒 = 5,
    炸药包 = 6,
    加特林机关枪 = 7,
    双枪 = 8,
    弓箭 = 9,
    拳套 = 10
}

public enum FightWeaponType
{
    None = 0,
    Pistol = 1,
    LongGun = 2,
    Dagger = 3,
    Bomb = 4,
    Rocket = 5,
    C4 = 6,
    Gatling = 7,
    Suncha = 8,
    Bowvs = 9,
    Glovevs = 10
}
