/// <summary>
/// Ids and constants read through ECombatBroadcast.*.
/// </summary>
public enum ECombatBroadcast
{
    Walk = 5,
    LookParameter = 3,
    UpdateMotionState = 22702,
    SlowWalking = 22703,
    LookRecoil = 4,
    Motor = 18,
    UsefulZone = 20,
}
