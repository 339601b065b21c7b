/// <summary>
/// Ids read through CombatEven.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatEven
{
    LOOK_REQUEST_LOOK = 28100,
}
