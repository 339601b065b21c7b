/// <summary>
/// Judge modes compared with JudgePlayer.mode; the normal mode is an ordinary player's, no judge.
/// </summary>
public class JudgeMode
{
    public const Combat.Enum.Judge Normal = Combat.Enum.Judge.None;
}
