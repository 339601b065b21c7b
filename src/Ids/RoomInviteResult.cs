/// <summary>
/// Ids and constants read through RoomInviteResult.*.
/// </summary>
public enum RoomInviteResult
{
    RIRSUCCESS = 0,
    RIRERROR_PARAM = 1,
    RIRERROR_NOT_NOT_IN_ROOM = 2,
    RIRERROR_NO_PLAYER = 3,
    RIRERROR_NOT_ENOUGHLV = 4,
    RIRERROR_PLAYER_IN_ROOM = 5,
    RIRERROR_PLATER_IN_FIGHT = 6,
}
