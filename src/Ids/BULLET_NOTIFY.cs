/// <summary>
/// Ids read through BULLET_NOTIFY.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum BULLET_NOTIFY
{
    BE_PLAYER = 26400,
}
