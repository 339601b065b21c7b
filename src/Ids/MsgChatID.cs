/// <summary>
/// Ids and constants read through MsgChatID.*.
/// </summary>
public enum MsgChatID
{
    CHAT_RECE_CHAT_RECE_LEVEL_CHANGE = 7492,
    CHAT_RECE_PLAYER_HONOR = 7114,
}
