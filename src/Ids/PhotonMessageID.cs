/// <summary>
/// Ids and constants read through PhotonMessageID.*.
/// </summary>
public enum PhotonMessageID
{
    /// <summary>
    /// Most members are Combat.Enum values cast to int, so each equals that enum value. Only
    /// VoiceShow, Anim, Drop and GetAnimator have their own numbers: 20811, 20812, 20813 and 20815.
    /// </summary>
    PosSyncMove = (int)Combat.Enum.InternalNet.Rpc_RealtimeSynchronization,
    GetCtrlLookZone = (int)Combat.Enum.InternalEvent.GetLookZone,
    GetCtrlMoveZone = (int)Combat.Enum.InternalEvent.GetMoveZone,
    GetCombatMotor = (int)Combat.Enum.InternalEvent.GetMotor,
    GetWalkData = (int)Combat.Enum.InternalEvent.GetWalkData,
    GetSkinData = (int)Combat.Enum.InternalEvent.GetSkinData,
    GetRecoil = (int)Combat.Enum.InternalEvent.GetRecoilData,
    GetLookData = (int)Combat.Enum.InternalEvent.GetLookData,
    GetPlayerData = (int)Combat.Enum.InternalEvent.GetPlayerData,
    GetAnimBlend = (int)Combat.Enum.InternalEvent.GetAnimBlend,
    /// <summary>
    /// GetMReticle is InternalEvent.GetReticle, the same number as EventNotifyID.GetCombatReticle.
    /// </summary>
    GetMReticle = (int)Combat.Enum.InternalEvent.GetReticle,
    VoiceShow = 20811,
    Anim = 20812,
    Drop = 20813,
    RifleState = (int)Combat.Enum.InternalNet.Rpc_UpperAnim,
    GetAnimator = 20815,
    FlashSync = (int)Combat.Enum.InternalNet.Rpc_FlashTime,
    GetCartridgeRange = (int)Combat.Enum.InternalEvent.GetCartridge,
    /// <summary>
    /// Fire shares EventEnum.EFFECT_WEAPON_MUZZLE with ModelEvent.SHOOT_RECORRECT.
    /// </summary>
    Fire = EventEnum.EFFECT_WEAPON_MUZZLE,
}
