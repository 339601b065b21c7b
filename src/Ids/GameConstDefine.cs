/// <summary>
/// Ids read through GameConstDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class GameConstDefine
{
    public const int ONEDAYSECOND = 86400;
}
