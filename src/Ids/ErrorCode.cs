/// <summary>
/// Ids read through ErrorCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ErrorCode
{
    Success = 0,
}
