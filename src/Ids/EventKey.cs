/// <summary>
/// Ids and constants read through EventKey.*.
/// </summary>
public enum EventKey
{
    /// <summary>
    /// Literal 241xx ids are 24100 plus position, e.g. UIState, the 27th member, is 24126. Small
    /// values such as GetRecoil and PlayerDie stand outside that run.
    /// </summary>
    GetBlend1stData = 22,
    GetRecoil = 4,
    /// <summary>
    /// Set without a cast, so EventNotifyType.RefreshFightRunData must be an int constant.
    /// </summary>
    RefreshCurWponCount = EventNotifyType.RefreshFightRunData,
    /// <summary>
    /// Same value as EventType.SetBloodAngle.
    /// </summary>
    PlayerDamage = (int)UIFightEvent.REFRESH_BEHIT_SHOW,
    Hited = 24104,
    PlayerSound = EventEnum.EFFECT_HIT_SOUND,
    AddGrenade = 24106,
    SkillIdentify = 17,
    OnHeadShotInfos = 24108,
    AddTips = 24109,
    PlayerDie = 2,
    UINextWeapon = 24111,
    UIPreWeapon = 24112,
    UICurWeapon = 24113,
    UIHandWeaponToThrow = 24114,
    UIQuickChangeWeapon = 24115,
    UILookatForce = 24116,
    UIFire = 24117,
    UIReLoadBullet = 24118,
    UIPickUpWeapon = 24119,
    UIThrowWeapon = 24120,
    UIRunningJump = 24121,
    UIRunningCrouch = 24122,
    UITransWeapon = 24123,
    UIRefreshWeaponData = 24124,
    UISnipeValue = 24125,
    UIState = 24126,
}
