/// <summary>
/// Ids and constants read through PlayerNotify.*.
/// </summary>
public enum PlayerNotify
{
    OnRecieveRPC = (int)Combat.Enum.SyncType.RealtimeSync,
}
