/// <summary>
/// Ids and constants read through CombatOtherBroadcastConst.*.
/// </summary>
public class CombatOtherBroadcastConst
{
    public const int SceneLoadObject = (int)Combat.Enum.InternalNet.Rpc_UpperAnim;
    public const int FormOrBallAni = NTDefine.SelectWeapon;
}
