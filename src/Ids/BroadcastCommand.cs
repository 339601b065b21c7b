/// <summary>
/// Ids read through BroadcastCommand.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum BroadcastCommand
{
    InitMove = 26800,
}
