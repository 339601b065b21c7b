/// <summary>
/// Ids and constants read through MsgChatID.*.
/// </summary>
public enum MsgChatID
{
    CHAT_RECE_CHAT_RECE_LEVEL_CHANGE = 32100,
    CHAT_RECE_PLAYER_HONOR = 32101,
}
