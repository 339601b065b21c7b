/// <summary>
/// Holder of the ErrorCodeEnum id types.
/// </summary>
public class ErrorCodeEnum
{
    /// <summary>
    /// Ids read through ErrorCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
    /// </summary>
    public enum ErrorCode
    {
        EC_Success = 30400,
    }
}
