/// <summary>
/// Ids read through MsgChatID.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MsgChatID
{
    CHAT_RECE_CHAT_RECE_LEVEL_CHANGE = 32100,
    CHAT_RECE_PLAYER_HONOR = 32101,
}
