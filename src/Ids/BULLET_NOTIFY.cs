/// <summary>
/// Ids and constants read through BULLET_NOTIFY.*.
/// </summary>
public enum BULLET_NOTIFY
{
    BE_PLAYER = 26400,
}
