/// <summary>
/// Ids read through MotionSyncType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MotionSyncType
{
    Action = 22500,
}
