/// <summary>
/// Ids and constants read through AnimaEvents.*.
/// </summary>
public enum AnimaEvents
{
    ANIMA_RUN = 29400,
    ANIMA_IDLE = 29401,
}
