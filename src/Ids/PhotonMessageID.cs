/// <summary>
/// Ids and constants read through PhotonMessageID.*.
/// </summary>
public enum PhotonMessageID
{
    PosSyncMove = (int)Combat.Enum.InternalNet.Rpc_RealtimeSynchronization,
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
    RifleState = (int)Combat.Enum.InternalNet.Rpc_UpperAnim,
    GetAnimator = 20815,
    FlashSync = (int)Combat.Enum.InternalNet.Rpc_FlashTime,
    GetCartridgeRange = 217,
    Fire = EventEnum.EFFECT_WEAPON_MUZZLE,
}
