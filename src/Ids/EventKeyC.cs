/// <summary>
/// Ids and constants read through EventKeyC.*; DAMAGE is the damage sync that the controller hears (SyncType.DoDamage).
/// </summary>
public class EventKeyC
{
    public const int DAMAGE = (int)Combat.Enum.SyncType.DoDamage;
    public const int HAND_RESET_THROW = 29201;
    public const int HAND_CANCEL_INJECT = 29202;
    public const int HAND_OFF = 29203;
    public const int DIE_BORN_BEGIN = (int)Combat.Enum.InternalEvent.CTRL_Die;
    public const int DIE_BORN_END = (int)Combat.Enum.InternalEvent.Trig_SkinInactive;
}
