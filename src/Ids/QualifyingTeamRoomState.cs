/// <summary>
/// Ids read through QualifyingTeamRoomState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum QualifyingTeamRoomState
{
    FIGHT = 0,
}
