/// <summary>
/// Ids read through ENetReceive.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ENetReceive
{
    GameKill = 21,
}
