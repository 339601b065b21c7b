/// <summary>
/// Holder of the MsgProType id types.
/// </summary>
public class MsgProType
{
    /// <summary>
    /// Ids and constants read through EnterCode.*.
    /// </summary>
    public enum EnterCode
    {
        Activation_Code = 7012,
    }
}
