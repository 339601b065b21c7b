/// <summary>
/// Ids and constants read through EnumNotify.*.
/// </summary>
public enum EnumNotify
{
    CHAT_INFO = 37,
}
