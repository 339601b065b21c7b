/// <summary>
/// Ids and constants read through ECombatBroadcast.*.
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
