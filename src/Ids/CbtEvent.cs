/// <summary>
/// Ids read through CbtEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CbtEvent
{
    ON_DAMAGE = 28500,
}
