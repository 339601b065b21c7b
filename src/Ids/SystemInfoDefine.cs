/// <summary>
/// Ids read through SystemInfoDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class SystemInfoDefine
{
    public const int TIME_SECEND_ONE_DAY = 86400;
    public const int TIME_SECEND_ONE_HOUR = 3600;
}
