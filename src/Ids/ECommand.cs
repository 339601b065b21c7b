/// <summary>
/// Ids read through ECommand.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ECommand
{
    public const int ENTER_OUTTIPREGION = 0;
}
