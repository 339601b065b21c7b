/// <summary>
/// Ids read through SkillTypeLx.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SkillTypeLx
{
    Target = 0,
    Remote = 1,
}
