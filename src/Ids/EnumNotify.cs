/// <summary>
/// Ids read through EnumNotify.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EnumNotify
{
    CHAT_INFO = 37,
}
