/// <summary>
/// Ids and constants read through ENotifyIndex.*.
/// </summary>
public enum ENotifyIndex
{
    OnThirdSKin = 21,
    OnIdle = 20701,
    OnMove = 20702,
    OnWalk = 20703,
    OnCheer = 20704,
    OnCaptive = 20705,
    OnSkill = 20706,
    OnStop = 20707,
    IsDie = 20708,
    BeAttack = 20709,
    OnFlyUp = 20710,
    OnFlyDown = 20711,
    OnFlyLand = 20712,
    OnJump = 20713,
    OnAddKillNum = 20714,
    OnBullet = 20715,
}
