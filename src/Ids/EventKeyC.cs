/// <summary>
/// Ids and constants read through EventKeyC.*; DAMAGE is the damage sync that the controller hears (SyncType.DoDamage).
/// </summary>
public class EventKeyC
{
    public const int DAMAGE = (int)Combat.Enum.SyncType.DoDamage;
    public const int HAND_RESET_THROW = 29201;
    public const int HAND_CANCEL_INJECT = 29202;
    public const int HAND_OFF = 29203;
    public const int DIE_BORN_BEGIN = 29204;
    public const int DIE_BORN_END = 29205;
}
