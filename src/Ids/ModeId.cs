/// <summary>
/// Ids read through ModeId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ModeId
{
    public const int Youxi = 0;
}
