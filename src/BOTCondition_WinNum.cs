// The project's bot win condition on kills / wins: the team that reaches the number first wins.
/// <summary>
/// Counts each team's kills, as BOTManager.ShowKillEnemyPoint keeps them on the round.
/// </summary>
public class BOTCondition_WinNum : BOTConditionBase
{
    protected override void GetTeamValues(out int teamA, out int teamB)
    {
        teamA = PhotonTool.round.aTeamNum;
        teamB = PhotonTool.round.bTeamNum;
    }
}
