/// <summary>
/// Holder of the ErrorCodeEnum id types.
/// </summary>
public class ErrorCodeEnum
{
    /// <summary>
    /// Ids and constants read through ErrorCode.*.
    /// </summary>
    public enum ErrorCode
    {
        EC_Success = 30400,
    }
}
