/// <summary>
/// Spawn point teams.
/// </summary>
public class TeamMark
{
    public const BattleSpawnPoint.Team TeamA = BattleSpawnPoint.Team.A;
}
