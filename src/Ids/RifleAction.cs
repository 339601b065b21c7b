/// <summary>
/// Ids read through RifleAction.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RifleAction
{
    LatencyRifle = 24600,
}
