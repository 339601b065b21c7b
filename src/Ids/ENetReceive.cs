/// <summary>
/// Ids and constants read through ENetReceive.*.
/// </summary>
public enum ENetReceive
{
    GameKill = 21,
}
