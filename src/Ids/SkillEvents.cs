/// <summary>
/// Ids read through SkillEvents.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SkillEvents
{
    ANIMA_SYNC_USE_SKILL = 33000,
}
