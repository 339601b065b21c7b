/// <summary>
/// Ids and constants read through ChangeReadyNetResult.*.
/// </summary>
public enum ChangeReadyNetResult
{
    CRSUCCEES = 0,
    CRERROR_PARAM = 1,
    CRERROR_NOT_MASTER = 2,
    CRERROR_NOT_IN_ROOM = 3,
    CRERROR_PLAYER_NOT_CLOSE = 4,
}
