/// <summary>
/// Ids read through RifleState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RifleState
{
    OnfireState = 24700,
}
