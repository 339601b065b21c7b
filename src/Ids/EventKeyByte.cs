/// <summary>
/// Ids read through EventKeyByte.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class EventKeyByte
{
    public const int BECOMESUPER = 0;
    public const int REFRESH = 1;
    public const int GET_SUPPLY = 2;
    public const int REFRESH_SUPPLY = 3;
}
