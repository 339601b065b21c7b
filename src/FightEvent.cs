/// <summary>
/// Event name constants for fight notifications.
/// </summary>
public class FightEvent
{
    /// <summary>
    /// 战场通知 
    /// </summary>
    public const string ROLE = "Role";
}
