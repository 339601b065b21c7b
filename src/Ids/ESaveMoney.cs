/// <summary>
/// Ids and constants read through ESaveMoney.*.
/// </summary>
public enum ESaveMoney
{
    SaveGold = 0,
    SaveDiamond = 1,
    SaveSufflers = 2,
}
