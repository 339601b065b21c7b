/// <summary>
/// Ids read through RoomJoinStatus.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RoomJoinStatus
{
    RJSUCCESS = 0,
    RJSERVERERROR = 1,
    RJMAXNUMERROR = 2,
    RJOTHERTEAMERROR = 3,
}
