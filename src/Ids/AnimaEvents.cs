/// <summary>
/// Ids read through AnimaEvents.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum AnimaEvents
{
    ANIMA_RUN = 29400,
    ANIMA_IDLE = 29401,
}
