/// <summary>
/// Ids and constants read through CustomEventTypeCode.*.
/// </summary>
public class CustomEventTypeCode
{
    public const int AddBuff = 39;
}
