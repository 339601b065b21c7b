/// <summary>
/// Ids read through TeamMark.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class TeamMark
{
    public const int TeamA = 0;
}
