/// <summary>
/// Ids and constants read through ECombatBroadcast.*.
/// </summary>
public enum ECombatBroadcast
{
    Walk = 5,
    LookParameter = 3,
    UpdateMotionState = (int)Combat.Enum.InternalNet.Rpc_LowerAnim,
    SlowWalking = (int)Combat.Enum.InternalNet.Rpc_SlowWalk,
    LookRecoil = 4,
    Motor = (int)Combat.Enum.InternalEvent.GetMotor,
    UsefulZone = 20,
}
