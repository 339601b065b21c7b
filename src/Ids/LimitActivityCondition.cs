/// <summary>
/// Ids and constants read through LimitActivityCondition.*.
/// </summary>
public enum LimitActivityCondition
{
    BatchCharge = 0,
}
