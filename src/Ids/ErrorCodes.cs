/// <summary>
/// Ids and constants read through ErrorCodes.*.
/// </summary>
public class ErrorCodes
{
    public const int NoError = 0;
}
