/// <summary>
/// Ids and constants read through PlayerEvent.*.
/// </summary>
public class PlayerEvent
{
    public const int RECOIL = 4;
    public const int RPCPickUpWeapon = 23801;
    public const int GetPlayer = 2;
}
