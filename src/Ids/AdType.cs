/// <summary>
/// Ids and constants read through AdType.*.
/// </summary>
public enum AdType
{
    GetGifts = 0,
    NumberofPlaybacks = 1,
    WarReport = 2,
    Shop = 3,
    Gift = 4,
    FreeDiamonds = 5,
}
