/// <summary>
/// Ids read through RewardBehaviorType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RewardBehaviorType
{
    Share = 0,
    ShareOrReg = 1,
}
