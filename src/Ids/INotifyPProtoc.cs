/// <summary>
/// Ids read through INotifyPProtoc.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class INotifyPProtoc
{
    public const int MSG_DYNAMIC_BULLET = 21800;
}
