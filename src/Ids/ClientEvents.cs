/// <summary>
/// Ids and constants read through ClientEvents.*.
/// </summary>
public class ClientEvents
{
    public const int gun_change = 24900;
    public const int change_wpon = 24901;
}
