/// <summary>
/// Ids and constants read through RewardBehaviorType.*.
/// </summary>
public enum RewardBehaviorType
{
    Share = 0,
    ShareOrReg = 1,
}
