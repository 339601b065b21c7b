/// <summary>
/// Judge modes compared with JudgePlayer.mode.
/// </summary>
public class JudgeEnum
{
    public const Combat.Enum.Judge undefined = Combat.Enum.Judge.None;
}
