/// <summary>
/// Ids read through Helmet.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum Helmet
{
    WEIGHT = 0,
    RESIST_IMPACT = 1,
    RESIST_HUNGER = 2,
    RESIST_COLD = 3,
}
