/// <summary>
/// Ids read through AdType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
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
