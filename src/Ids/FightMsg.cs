/// <summary>
/// Ids and constants read through FightMsg.*.
/// </summary>
public class FightMsg
{
    public const int EM3_THIRD_PERSON_VIEW_SWITCH = 32700;
    public const int EM3_UPDATE_TP_FOLLOW_EFFECT = 32701;
}
