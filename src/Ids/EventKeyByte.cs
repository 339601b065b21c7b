/// <summary>
/// Ids and constants read through EventKeyByte.*.
/// </summary>
public class EventKeyByte
{
    public const int BECOMESUPER = 120;
    public const int REFRESH = 121;
    public const int GET_SUPPLY = 122;
    public const int REFRESH_SUPPLY = 123;
}
