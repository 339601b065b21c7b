/// <summary>
/// Ids read through WponSort.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum WponSort
{
    TBoomb = 23,
}
