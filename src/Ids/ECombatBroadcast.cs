/// <summary>
/// Ids read through ECombatBroadcast.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ECombatBroadcast
{
    Walk = 22700,
    LookParameter = 22701,
    UpdateMotionState = 22702,
    SlowWalking = 22703,
    LookRecoil = 22704,
    Motor = 22705,
    UsefulZone = 22706,
}
