/// <summary>
/// Ids and constants read through ReceiveType.*.
/// </summary>
public class ReceiveType
{
    public const int FIGHTCHALLENGEWIN = 34200;
}
