/// <summary>
/// Ids and constants read through PhotonSyncType.*.
/// </summary>
public enum PhotonSyncType
{
    UAVFire = 27700,
    Fire = 27701,
    ReplaceEvent = 204,
}
