/// <summary>
/// Ids and constants read through JoinRoomStatus.*.
/// </summary>
public enum JoinRoomStatus
{
    JRSUCCESS = 0,
    JRERROR_PARAM = 1,
    JRERROR_PSW = 2,
    JRERROR_NO_ROOM = 3,
    JRERROR_PLAYER_IN_ROOM = 4,
    RJERROR_ROOM_NOT_FIND = 5,
    JRERROR_ENOUGHLV = 6,
    JRERROR_ROOM_STATE = 7,
}
