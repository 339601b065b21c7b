/// <summary>
/// Ids and constants read through NetCode.*.
/// </summary>
public class NetCode
{
    public const int SkillTrigger = 17;
}
