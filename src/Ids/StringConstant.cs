/// <summary>
/// Ids and constants read through StringConstant.*.
/// </summary>
public class StringConstant
{
    public const string Zero = "0";
}
