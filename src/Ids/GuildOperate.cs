/// <summary>
/// Ids and constants read through GuildOperate.*.
/// </summary>
public enum GuildOperate
{
    Appoint = 0,
}
