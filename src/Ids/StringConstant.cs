/// <summary>
/// Ids read through StringConstant.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class StringConstant
{
    public const string Zero = "0";
}
