/// <summary>
/// Ids and constants read through EMessageID.*.
/// </summary>
public class EMessageID
{
    public const int PlayerEnterFight_EnterFight = 61;
    public const int PlayerEnterFight_TeamInfo = 60;
}
