/// <summary>
/// Holder of the MsgProType id types.
/// </summary>
public class MsgProType
{
    /// <summary>
    /// Ids read through EnterCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
    /// </summary>
    public enum EnterCode
    {
        Activation_Code = 7012,
    }
}
