/// <summary>
/// Ids and constants read through EventIDDefine.*.
/// </summary>
public enum EventIDDefine
{
    CombatUAVSkillReadyEvent = 24800,
    CombatSkillCD = 24801,
    UAVSkillReadyEvent = 24802,
    SkillCD = 24803,
    UAVSkillBtnState = 24804,
    CombatWeaponOutEvent = 24805,
}
/// <summary>
/// Ids and constants read through EventIdDefine.*.
/// </summary>
public enum EventIdDefine
{
    HitDirectionTip = 30600,
}
