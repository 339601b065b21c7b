/// <summary>
/// Ids and constants read through QualifyingTeamState.*.
/// </summary>
public enum QualifyingTeamState
{
    QTeam_State_Waiting = 0,
    QTeam_State_Matching = 1,
    QTeam_State_MatchSucess = 2,
    QTeam_State_EnterFight = 3,
}
