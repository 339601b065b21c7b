/// <summary>
/// Ids and constants read through CombatUI.*.
/// </summary>
public class CombatUI
{
    public const int BIG_HEAD_BUFF = 28400;
}
