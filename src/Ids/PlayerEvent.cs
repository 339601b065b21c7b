/// <summary>
/// Ids and constants read through PlayerEvent.*.
/// </summary>
public class PlayerEvent
{
    public const int RECOIL = 4;
    public const int RPCPickUpWeapon = (int)Combat.Enum.InternalNet.Rpc_PickupWpon;
    public const int GetPlayer = 2;
}
