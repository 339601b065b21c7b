/// <summary>
/// Ids and constants read through CombatOtherBroadcastConst.*.
/// </summary>
public class CombatOtherBroadcastConst
{
    public const int SceneLoadObject = 27400;
    public const int FormOrBallAni = NTDefine.SelectWeapon;
}
