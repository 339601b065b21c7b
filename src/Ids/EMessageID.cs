/// <summary>
/// Ids and constants read through EMessageID.*.
/// </summary>
public class EMessageID
{
    public const int PlayerEnterFight_EnterFight = 25600;
    public const int PlayerEnterFight_TeamInfo = 25601;
}
