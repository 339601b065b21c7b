/// <summary>
/// Ids and constants read through QualifyingTeamRoomState.*.
/// </summary>
public enum QualifyingTeamRoomState
{
    FIGHT = 0,
}
