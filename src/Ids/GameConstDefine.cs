/// <summary>
/// Ids and constants read through GameConstDefine.*.
/// </summary>
public class GameConstDefine
{
    public const int ONEDAYSECOND = 86400;
}
