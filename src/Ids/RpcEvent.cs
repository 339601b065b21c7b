/// <summary>
/// Ids read through RpcEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class RpcEvent
{
    public const int PLAYER_REBORN = 26700;
}
