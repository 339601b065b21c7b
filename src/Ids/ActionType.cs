/// <summary>
/// Ids and constants read through ActionType.*.
/// </summary>
public class ActionType
{
    public const int GetPlayer = 2;
    public const int NotifySkillAction = 17;
}
