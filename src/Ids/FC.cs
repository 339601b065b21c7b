/// <summary>
/// Ids read through FC.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class FC
{
    public const int EV_ADSVT = 30900;
    public const int EV_LOOKMGR_GET = 30901;
}
