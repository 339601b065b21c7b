/// <summary>
/// Ids and constants read through PhotonSyncType.*.
/// </summary>
public enum PhotonSyncType
{
    UAVFire = ControllerEvent.syncSkill,
    Fire = EventEnum.EFFECT_WEAPON_MUZZLE,
    ReplaceEvent = EventEnum.EFFECT_SET_GOD,
}
