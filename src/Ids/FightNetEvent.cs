/// <summary>
/// Ids read through FightNetEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FightNetEvent
{
    ChatMsg = 36,
}
