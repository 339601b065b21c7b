/// <summary>
/// Ids and constants read through PhotonMessageID.*.
/// </summary>
public enum PhotonMessageID
{
    PosSyncMove = 20800,
    GetCtrlLookZone = 20801,
    GetCtrlMoveZone = 20802,
    GetCombatMotor = 20803,
    GetWalkData = 20804,
    GetSkinData = 20805,
    GetRecoil = 20806,
    GetLookData = 20807,
    GetPlayerData = 20808,
    GetAnimBlend = 20809,
    GetMReticle = 20810,
    VoiceShow = 20811,
    Anim = 20812,
    Drop = 20813,
    RifleState = 20814,
    GetAnimator = 20815,
    FlashSync = 20816,
    GetCartridgeRange = 20817,
    Fire = 20818,
}
