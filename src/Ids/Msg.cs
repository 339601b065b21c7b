/// <summary>
/// Ids read through Msg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class Msg
{
    public const int MSG_UPDATE_BULLETS = 36500;
}
