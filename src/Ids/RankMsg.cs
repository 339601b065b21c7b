/// <summary>
/// Ids read through RankMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RankMsg
{
    SetMain = 26300,
}
