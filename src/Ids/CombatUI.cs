/// <summary>
/// Ids read through CombatUI.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class CombatUI
{
    public const int BIG_HEAD_BUFF = 28400;
}
