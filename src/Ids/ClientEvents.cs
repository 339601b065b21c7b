/// <summary>
/// Ids read through ClientEvents.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ClientEvents
{
    public const int gun_change = 24900;
    public const int change_wpon = 24901;
}
