/// <summary>
/// Ids read through CustomEventTypeCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class CustomEventTypeCode
{
    public const int AddBuff = 25;
}
