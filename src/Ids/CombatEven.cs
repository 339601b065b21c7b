/// <summary>
/// Ids and constants read through CombatEven.*.
/// </summary>
public enum CombatEven
{
    LOOK_REQUEST_LOOK = 28100,
}
