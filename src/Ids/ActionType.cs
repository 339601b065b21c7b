/// <summary>
/// Ids read through ActionType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ActionType
{
    public const int GetPlayer = 36700;
    public const int NotifySkillAction = 36701;
}
