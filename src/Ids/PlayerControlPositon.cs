/// <summary>
/// Ids and constants read through PlayerControlPositon.*.
/// </summary>
public enum PlayerControlPositon
{
    RAIDTEAM_HOMEOUWER1 = 0,
}
