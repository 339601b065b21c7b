/// <summary>
/// Ids and constants read through ESaveMoney.*: the item ids of the currencies (the item rows the reward tip reads).
/// </summary>
public enum ESaveMoney
{
    SaveGold = 1,
    SaveDiamond = 2,
    SaveSufflers = 3,
}
