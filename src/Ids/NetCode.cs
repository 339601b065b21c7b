/// <summary>
/// Ids read through NetCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class NetCode
{
    public const int SkillTrigger = 17;
}
