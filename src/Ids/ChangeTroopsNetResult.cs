/// <summary>
/// Ids and constants read through ChangeTroopsNetResult.*.
/// </summary>
public enum ChangeTroopsNetResult
{
    CTSUCCEES = 0,
    CTERROR_PARAM = 1,
    CTERROR_NOT_MASTER = 2,
}
