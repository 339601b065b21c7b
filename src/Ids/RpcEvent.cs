/// <summary>
/// Ids and constants read through RpcEvent.*.
/// </summary>
public class RpcEvent
{
    public const int PLAYER_REBORN = 26700;
}
