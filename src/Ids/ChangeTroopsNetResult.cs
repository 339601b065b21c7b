/// <summary>
/// Ids read through ChangeTroopsNetResult.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ChangeTroopsNetResult
{
    CTSUCCEES = 0,
    CTERROR_PARAM = 1,
    CTERROR_NOT_MASTER = 2,
}
