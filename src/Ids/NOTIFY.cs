/// <summary>
/// Ids read through NOTIFY.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class NOTIFY
{
    public const int Qualifying_HeadShot = 31900;
}
