/// <summary>
/// Judge modes compared with JudgePlayer.mode; the normal mode is a player's, no referee.
/// </summary>
public class JudgeMode
{
    public const Combat.Enum.Judge Normal = Combat.Enum.Judge.None;
}
