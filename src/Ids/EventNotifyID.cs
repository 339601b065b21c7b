/// <summary>
/// Ids and constants read through EventNotifyID.*.
/// </summary>
public class EventNotifyID
{
    /// <summary>
    /// These entries and several below are cast from Combat.Enum.InternalEvent or InternalNet. Each
    /// therefore carries the same number as that enum member and is the same id the combat code
    /// uses under the enum name.
    /// </summary>
    public const int CombatFire = (int)Combat.Enum.InternalEvent.CTRL_Fire;
    public const int CombatFire2 = (int)Combat.Enum.InternalEvent.CTRL_Fire2;
    public const int CombatShow = (int)Combat.Enum.InternalEvent.CTRL_Show;
    public const int CombatReload = (int)Combat.Enum.InternalEvent.CTRL_Reload;
    public const int OnAnimationClipPlayEnded = (int)Combat.Enum.InternalEvent.CALL_AnimationPlayerEnd;
    public const int AnimationRunStateChangeCenter = (int)Combat.Enum.InternalEvent.CALL_AnimationPlayerCenter;
    /// <summary>
    /// OnCombatFormAnimatorPlayComplete (130), GetCombatPlayer (2) and CombatJudgeTargetViewer (43)
    /// sit outside the 21300 block. GetCombatPlayer has the same value as
    /// NotifyTypes.GetCombatPlayer.
    /// </summary>
    public const int OnCombatFormAnimatorPlayComplete = 130;
    /// <summary>
    /// The other plain numbers come from the 21300 block, each one above the entry before.
    /// </summary>
    public const int RefreshGunSightMaskFOV = 21307;
    public const int GetCombatPlayer = 2;
    public const int InitReticle = 21309;
    public const int RefreshCombatGunSight = 21310;
    public const int SubmachineCrossRecoil = 21311;
    public const int RefreshCombatEquipAmmo = 21312;
    public const int FightStateMsg = (int)Combat.Enum.InternalNet.Rpc_UpperAnim;
    public const int SniperCloseMirror = 21314;
    public const int PlayFightSound = (int)Combat.Enum.InternalEvent.Audio_Fight;
    public const int ChangeFireAnim = 21316;
    public const int CombatFirstFire = 21317;
    public const int GetCombatEntityModel = 21318;
    /// <summary>
    /// FightCreateBullet is EventEnum.EFFECT_WEAPON_MUZZLE, so it equals ModelEvent.SHOOT_RECORRECT
    /// and PhotonMessageID.Fire.
    /// </summary>
    public const int FightCreateBullet = EventEnum.EFFECT_WEAPON_MUZZLE;
    public const int GetCombatReticle = (int)Combat.Enum.InternalEvent.GetReticle;
    public const int CombatReloadUp = 21321;
    public const int CheckPlayerDuckDontMinusAmmo = 21322;
    public const int CombatJudgeTargetViewer = 43;
}
