/// <summary>
/// Ids read through EventName.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class EventName
{
    public const int onRecvFlashEvent = 30700;
}
