/// <summary>
/// Ids and constants read through EventIDDefine.*.
/// </summary>
public enum EventIDDefine
{
    CombatUAVSkillReadyEvent = (int)UIFightEvent.REFRESH_PLAYER_TRIGGER_CD_SKILL2,
    CombatSkillCD = (int)UIFightEvent.REFRESH_PLAYER_SKILL2_CD,
    UAVSkillReadyEvent = (int)UIFightEvent.REFRESH_PLAYER_TRIGGER_CD_SKILL1,
    SkillCD = (int)UIFightEvent.REFRESH_PLAYER_SKILL1_CD,
    UAVSkillBtnState = (int)UIFightEvent.REFRESH_PLAYER_BTN1_STATE,
    CombatWeaponOutEvent = 24805,
}
/// <summary>
/// Ids and constants read through EventIdDefine.*.
/// </summary>
public enum EventIdDefine
{
    HitDirectionTip = 30600,
}
