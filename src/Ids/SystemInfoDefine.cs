/// <summary>
/// Ids and constants read through SystemInfoDefine.*.
/// </summary>
public class SystemInfoDefine
{
    public const int TIME_SECEND_ONE_DAY = 86400;
    public const int TIME_SECEND_ONE_HOUR = 3600;
}
