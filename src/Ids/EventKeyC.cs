/// <summary>
/// Ids and constants read through EventKeyC.*.
/// </summary>
public class EventKeyC
{
    public const int DAMAGE = 29200;
    public const int HAND_RESET_THROW = 29201;
    public const int HAND_CANCEL_INJECT = 29202;
    public const int HAND_OFF = 29203;
    public const int DIE_BORN_BEGIN = 29204;
    public const int DIE_BORN_END = 29205;
}
