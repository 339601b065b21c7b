/// <summary>
/// Judge modes compared with JudgePlayer.mode; the normal mode is the plain judge (not the test one).
/// </summary>
public class JudgeMode
{
    public const Combat.Enum.Judge Normal = Combat.Enum.Judge.Judge;
}
