/// <summary>
/// Ids and constants read through EventNotifyID.*.
/// </summary>
public class EventNotifyID
{
    public const int CombatFire = 109;
    public const int CombatFire2 = 113;
    public const int CombatShow = 110;
    public const int CombatReload = 112;
    public const int OnAnimationClipPlayEnded = 133;
    public const int AnimationRunStateChangeCenter = 132;
    public const int OnCombatFormAnimatorPlayComplete = 130;
    public const int RefreshGunSightMaskFOV = 21307;
    public const int GetCombatPlayer = 2;
    public const int InitReticle = 21309;
    public const int RefreshCombatGunSight = 21310;
    public const int SubmachineCrossRecoil = 21311;
    public const int RefreshCombatEquipAmmo = 21312;
    public const int FightStateMsg = (int)Combat.Enum.InternalNet.Rpc_UpperAnim;
    public const int SniperCloseMirror = 21314;
    public const int PlayFightSound = 211;
    public const int ChangeFireAnim = 21316;
    public const int CombatFirstFire = 21317;
    public const int GetCombatEntityModel = 21318;
    public const int FightCreateBullet = EventEnum.EFFECT_WEAPON_MUZZLE;
    public const int GetCombatReticle = 25;
    public const int CombatReloadUp = 21321;
    public const int CheckPlayerDuckDontMinusAmmo = 21322;
    public const int CombatJudgeTargetViewer = 43;
}
