/// <summary>
/// Ids and constants read through ErrorCode.*.
/// </summary>
public enum ErrorCode
{
    Success = 0,
}
