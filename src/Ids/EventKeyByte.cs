/// <summary>
/// Ids and constants read through EventKeyByte.*.
/// </summary>
public class EventKeyByte
{
    public const int BECOMESUPER = 0;
    public const int REFRESH = 1;
    public const int GET_SUPPLY = 2;
    public const int REFRESH_SUPPLY = 3;
}
