/// <summary>
/// Ids read through HudEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class HudEvent
{
    public const int UpdateWeaponModelAfter = 31000;
}
