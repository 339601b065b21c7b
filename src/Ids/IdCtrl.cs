/// <summary>
/// Ids and constants read through IdCtrl.*.
/// </summary>
public class IdCtrl
{
    public const int Stand = 22300;
    public const int Crouch = 22301;
    public const int Idle = 22302;
    public const int GrenderDamage = (int)Combat.Enum.InternalNet.RPC_DoDamage;
    public const int GetSkin = 21;
    public const int GetControl = 22305;
}
