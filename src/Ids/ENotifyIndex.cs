/// <summary>
/// Ids and constants read through ENotifyIndex.*.
/// </summary>
public enum ENotifyIndex
{
    OnThirdSKin = 21,
    /// <summary>
    /// These mirror AnimaName values, and EventID reads several of them, such as AI_STAND,
    /// RAIDMON_FLYIN_ANIM and AI_REMOVE_CONTROLLER, so a change to AnimaName moves those too.
    /// </summary>
    OnIdle = (int)AnimaName.Idle,
    OnMove = (int)AnimaName.Run,
    OnWalk = (int)AnimaName.Walk,
    OnCheer = (int)AnimaName.Cheer,
    OnCaptive = (int)AnimaName.Captive,
    OnSkill = (int)AnimaName.Skill1,
    OnStop = (int)AnimaName.Stop,
    IsDie = (int)AnimaName.Die,
    BeAttack = (int)AnimaName.BeAttack,
    OnFlyUp = (int)AnimaName.FlyUp,
    OnFlyDown = (int)AnimaName.FlyDown,
    OnFlyLand = (int)AnimaName.FlyLand,
    OnJump = (int)AnimaName.Jump,
    OnAddKillNum = 20714,
    OnBullet = 20715,
}
