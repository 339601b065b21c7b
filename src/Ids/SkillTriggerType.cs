/// <summary>
/// Ids and constants read through SkillTriggerType.*.
/// </summary>
public enum SkillTriggerType
{
    Innate = 0,
}
