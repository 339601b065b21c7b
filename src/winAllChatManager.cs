// The all-chat window (HudType.winAllChat): the shared click/voice state and OpenSubWin.
using UnityEngine;

public class winAllChatManager : BaseWin
{
    /// <summary>
    /// Player the private or friend chat opens with; 0 is no player.
    /// </summary>
    public static int vPlayerId = 0;

    /// <summary>
    /// The chat row whose player name was clicked last, and where (the click handler found upward reads them).
    /// </summary>
    public static DataChatMessage ClickData;
    public static Vector3 ClickPos;

    /// <summary>
    /// True while a voice message plays with the background music faded out.
    /// </summary>
    public static bool isPlayVoiceCloseBgMusic = false;

    public DatachatType.ChatMessageType curChatType;
    public int curPlayerId;

    /// <summary>
    /// Shows the chat window on the channel of the given chat type, with the given player for a private or friend chat.
    /// </summary>
    public void OpenSubWin(DatachatType.ChatMessageType vType, int playerId)
    {
        curChatType = vType;
        curPlayerId = playerId;
        NewChat.part.ChatType type = NewChat.part.ChatType.Chat_ALL;
        if (vType == DatachatType.ChatMessageType.Friend || vType == DatachatType.ChatMessageType.Per)
            type = NewChat.part.ChatType.Chat_Single;
        else if (vType == DatachatType.ChatMessageType.Team)
            type = NewChat.part.ChatType.Chat_Guild;
        GameRunningData.Instance.OpenChatWin(type, playerId);
    }
}
