/// <summary>
/// Ids read through ErrorCodes.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ErrorCodes
{
    public const int NoError = 0;
}
