/// <summary>
/// Ids and constants read through BroadcastCommand.*.
/// </summary>
public enum BroadcastCommand
{
    InitMove = 18,
}
