/// <summary>
/// Ids read through EMessageID.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class EMessageID
{
    public const int PlayerEnterFight_EnterFight = 25600;
    public const int PlayerEnterFight_TeamInfo = 25601;
}
