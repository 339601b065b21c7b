/// <summary>
/// Ids and constants read through NOTIFY.*.
/// </summary>
public class NOTIFY
{
    public const int Qualifying_HeadShot = 31900;
}
