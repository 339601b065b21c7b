/// <summary>
/// Ids and constants read through Helmet.*.
/// </summary>
public enum Helmet
{
    WEIGHT = 0,
    RESIST_IMPACT = 1,
    RESIST_HUNGER = 2,
    RESIST_COLD = 3,
}
