/// <summary>
/// Ids and constants read through CreateRoomState.*.
/// </summary>
public enum CreateRoomState
{
    CRSSUCCEED = 0,
    CRSERROR_PARAM = 1,
    CRSERROR_ROOMFULL = 2,
    CRSERROR_PLAYERINOTHERROOM = 3,
    CRSERROR_CHANNELILLEGAL = 4,
    CRSERROR_MAXNUMERROR = 5,
    CRSERROR_NOTENOUGHLV = 6,
}
