/// <summary>
/// Ids and constants read through BroadcastType.*.
/// </summary>
public enum BroadcastType
{
    AnimData = 22,
    Recoil = 4,
    Player = 2,
    Skin = PhotonMessageID.GetSkinData,
    Monobehaviour = CombatEvent.SKIN_PERSON_THIRD,
    InfSpeedup = EventEnum.EFFECT_INF_SPEED_UP,
    PhotonStream = 27606,
}
