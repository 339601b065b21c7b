/// <summary>
/// Ids read through AC2ASAPI.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum AC2ASAPI
{
    PLAYER_GET_RANDOM_SUPPLY = 31,
}
