/// <summary>
/// Ids read through PhotonSyncType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PhotonSyncType
{
    UAVFire = 27700,
    Fire = 27701,
    ReplaceEvent = 27702,
}
