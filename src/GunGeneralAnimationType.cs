/*
 * Animation kinds numbered 0 to 18; the hex values 0x10 through 0x12 continue the decimal run as
 * 16 to 18.
 */
using System;
[Serializable]
public enum GunGeneralAnimationType
{
    None = 0,
    Rifle = 1,
    ShotGun = 2,
    SubMachineGun = 3,
    MachineGun = 4,
    PistolGun = 5,
    Melee = 6,
    Throw = 7,
    Gatling = 8,
    Suncha = 9,
    Bowvs = 10,
    Glovevs = 11,
    Aug = 12,
    Kac = 13,
    Rpk = 14,
    Flipflopvs = 15,
    M249 = 0x10,
    Rifle2 = 0x11,
    Melee2 = 0x12
}
