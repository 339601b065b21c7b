/// <summary>
/// Ids and constants read through NetWorkCommand.*.
/// </summary>
public enum NetWorkCommand
{
    NET_MSG_RECEIVE_NONE = 32200,
}
