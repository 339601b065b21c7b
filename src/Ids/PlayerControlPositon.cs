/// <summary>
/// Ids read through PlayerControlPositon.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PlayerControlPositon
{
    RAIDTEAM_HOMEOUWER1 = 0,
}
