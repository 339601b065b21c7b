/// <summary>
/// Ids read through LimitActivityCondition.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum LimitActivityCondition
{
    BatchCharge = 0,
}
