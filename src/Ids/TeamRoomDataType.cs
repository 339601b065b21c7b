/// <summary>
/// Ids read through TeamRoomDataType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum TeamRoomDataType
{
    PLAYER = 0,
}
