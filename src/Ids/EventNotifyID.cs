/// <summary>
/// Ids and constants read through EventNotifyID.*.
/// </summary>
public class EventNotifyID
{
    public const int CombatFire = 21300;
    public const int CombatFire2 = 21301;
    public const int CombatShow = 21302;
    public const int CombatReload = 21303;
    public const int OnAnimationClipPlayEnded = 21304;
    public const int AnimationRunStateChangeCenter = 21305;
    public const int OnCombatFormAnimatorPlayComplete = 21306;
    public const int RefreshGunSightMaskFOV = 21307;
    public const int GetCombatPlayer = 21308;
    public const int InitReticle = 21309;
    public const int RefreshCombatGunSight = 21310;
    public const int SubmachineCrossRecoil = 21311;
    public const int RefreshCombatEquipAmmo = 21312;
    public const int FightStateMsg = 21313;
    public const int SniperCloseMirror = 21314;
    public const int PlayFightSound = 21315;
    public const int ChangeFireAnim = 21316;
    public const int CombatFirstFire = 21317;
    public const int GetCombatEntityModel = 21318;
    public const int FightCreateBullet = 21319;
    public const int GetCombatReticle = 21320;
    public const int CombatReloadUp = 21321;
    public const int CheckPlayerDuckDontMinusAmmo = 21322;
    public const int CombatJudgeTargetViewer = 21323;
}
