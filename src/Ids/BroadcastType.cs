/// <summary>
/// Ids and constants read through BroadcastType.*.
/// </summary>
public enum BroadcastType
{
    AnimData = 27600,
    Recoil = 27601,
    Player = 27602,
    Skin = 27603,
    Monobehaviour = 27604,
    InfSpeedup = 27605,
    PhotonStream = 27606,
}
