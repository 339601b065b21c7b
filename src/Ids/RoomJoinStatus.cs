/// <summary>
/// Ids and constants read through RoomJoinStatus.*.
/// </summary>
public enum RoomJoinStatus
{
    RJSUCCESS = 0,
    RJSERVERERROR = 1,
    RJMAXNUMERROR = 2,
    RJOTHERTEAMERROR = 3,
}
