/// <summary>
/// Ids and constants read through PhotonMessageID.*.
/// </summary>
public enum PhotonMessageID
{
    PosSyncMove = 20800,
    GetCtrlLookZone = 19,
    GetCtrlMoveZone = 20,
    GetCombatMotor = 18,
    GetWalkData = 5,
    GetSkinData = 6,
    GetRecoil = 4,
    GetLookData = 3,
    GetPlayerData = 2,
    GetAnimBlend = 22,
    GetMReticle = 25,
    VoiceShow = 20811,
    Anim = 20812,
    Drop = 20813,
    RifleState = 20814,
    GetAnimator = 20815,
    FlashSync = 20816,
    GetCartridgeRange = 217,
    Fire = 20818,
}
