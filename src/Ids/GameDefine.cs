/// <summary>
/// Ids read through GameDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class GameDefine
{
    public const int DataActivity = 0;
}
