/// <summary>
/// Ids and constants read through TeamRoomDataType.*.
/// </summary>
public enum TeamRoomDataType
{
    PLAYER = 0,
}
