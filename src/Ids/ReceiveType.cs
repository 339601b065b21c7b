/// <summary>
/// Ids read through ReceiveType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ReceiveType
{
    public const int FIGHTCHALLENGEWIN = 34200;
}
