/// <summary>
/// Ids read through EventIDDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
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
/// Ids read through EventIdDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventIdDefine
{
    HitDirectionTip = 30600,
}
