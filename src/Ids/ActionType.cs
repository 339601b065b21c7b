/// <summary>
/// Ids and constants read through ActionType.*.
/// </summary>
public class ActionType
{
    public const int GetPlayer = 36700;
    public const int NotifySkillAction = 36701;
}
