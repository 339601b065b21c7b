/// <summary>
/// Ids and constants read through HudEvent.*.
/// </summary>
public class HudEvent
{
    public const int UpdateWeaponModelAfter = 31000;
}
