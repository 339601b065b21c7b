/// <summary>
/// Ids and constants read through RifleAction.*.
/// </summary>
public enum RifleAction
{
    LatencyRifle = 1,
}
