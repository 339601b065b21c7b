/// <summary>
/// Ids and constants read through FC.*.
/// </summary>
public class FC
{
    public const int EV_ADSVT = 30900;
    public const int EV_LOOKMGR_GET = 3;
}
