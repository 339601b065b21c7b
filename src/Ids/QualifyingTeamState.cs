/// <summary>
/// Ids read through QualifyingTeamState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum QualifyingTeamState
{
    QTeam_State_Waiting = 0,
    QTeam_State_Matching = 1,
    QTeam_State_MatchSucess = 2,
    QTeam_State_EnterFight = 3,
}
