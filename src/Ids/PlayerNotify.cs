/// <summary>
/// Ids and constants read through PlayerNotify.*.
/// </summary>
public enum PlayerNotify
{
    OnRecieveRPC = 28000,
}
