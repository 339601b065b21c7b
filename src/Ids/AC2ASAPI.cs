/// <summary>
/// Ids and constants read through AC2ASAPI.*.
/// </summary>
public enum AC2ASAPI
{
    PLAYER_GET_RANDOM_SUPPLY = 31,
}
