/// <summary>
/// Ids and constants read through FC.*.
/// </summary>
public class FC
{
    public const int EV_ADSVT = (int)Combat.Enum.InternalEvent.Trig_SkinInactive;
    public const int EV_LOOKMGR_GET = 3;
}
