/// <summary>
/// Judge modes compared with JudgePlayer.mode.
/// </summary>
public class JudgeType
{
    public const Combat.Enum.Judge None = Combat.Enum.Judge.None;
}
