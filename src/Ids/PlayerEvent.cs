/// <summary>
/// Ids read through PlayerEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class PlayerEvent
{
    public const int RECOIL = 23800;
    public const int RPCPickUpWeapon = 23801;
    public const int GetPlayer = 23802;
}
