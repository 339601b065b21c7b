/// <summary>
/// Ids and constants read through MotionSyncType.*.
/// </summary>
public enum MotionSyncType
{
    Action = 1,
}
