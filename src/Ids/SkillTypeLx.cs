/// <summary>
/// Ids and constants read through SkillTypeLx.*.
/// </summary>
public enum SkillTypeLx
{
    Target = 0,
    Remote = 1,
}
