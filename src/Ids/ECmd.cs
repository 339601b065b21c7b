/// <summary>
/// Ids and constants read through ECmd.*.
/// </summary>
public enum ECmd
{
    Move = (int)Combat.Game.PhotonNetR.RPCMove,
}
