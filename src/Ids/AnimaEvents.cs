/// <summary>
/// Ids and constants read through AnimaEvents.*.
/// </summary>
public enum AnimaEvents
{
    ANIMA_RUN = (int)AnimaName.Run,
    ANIMA_IDLE = (int)AnimaName.Idle,
}
