/// <summary>
/// Holder of the CSProtocol id types.
/// </summary>
public class CSProtocol
{
    /// <summary>
    /// Ids read through COM_NOTIFY_TYPE.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
    /// </summary>
    public enum COM_NOTIFY_TYPE
    {
        COM_NOTIFY_TYPE_RECOMMAND_ICON = 30200,
    }
}
