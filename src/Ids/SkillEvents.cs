/// <summary>
/// Ids and constants read through SkillEvents.*.
/// </summary>
public enum SkillEvents
{
    ANIMA_SYNC_USE_SKILL = ControllerEvent.syncSkill,
}
