/// <summary>
/// Ids and constants read through WponSort.*.
/// </summary>
public enum WponSort
{
    TBoomb = 23,
}
