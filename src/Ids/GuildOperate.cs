/// <summary>
/// Ids read through GuildOperate.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum GuildOperate
{
    Appoint = 0,
}
