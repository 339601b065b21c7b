/// <summary>
/// Ids and constants read through SystemInfoDefine.*.
/// </summary>
public class SystemInfoDefine
{
    public const int TIME_SECEND_ONE_DAY = GameConstData.Seconds_OnePerDay;
    public const int TIME_SECEND_ONE_HOUR = GameConstData.Seconds_OnePerHour;
}
