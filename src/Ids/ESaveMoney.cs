/// <summary>
/// Ids read through ESaveMoney.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ESaveMoney
{
    SaveGold = 0,
    SaveDiamond = 1,
    SaveSufflers = 2,
}
