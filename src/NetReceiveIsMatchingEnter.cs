/*
 * Handles the server's join verdict, which arrives before a game starts. Each recognized failure
 * code maps to a localized message for the info queue. EnterMatchingOK is raised afterwards
 * whatever the code, so listeners run even on a refusal.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 客户端接收是否允许进入游戏(开始游戏之前，服务端先群发该消息)
/// </summary>
public class NetReceiveIsMatchingEnter
{
    public NetReceiveIsMatchingEnter(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();
        int nsResult = bitStream.ReadInt();
        string tip = string.Empty;
        switch (nsResult)
        {
            case (int)JoinRoomStatus.JRSUCCESS:

                break;
            case (int)JoinRoomStatus.JRERROR_PARAM:
                tip = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case (int)JoinRoomStatus.JRERROR_PSW:
                tip = LanguageManager.GetText(LanguageKey.PASSWORD_ERROR);
                break;
            // A missing room is shown with the room-full text, while the room-not-found case below
            // has its own key.
            case (int)JoinRoomStatus.JRERROR_NO_ROOM:
                tip = LanguageManager.GetText(LanguageKey.ROOM_IS_FULL);
                break;
            case (int)JoinRoomStatus.JRERROR_PLAYER_IN_ROOM:
                tip = LanguageManager.GetText(LanguageKey.PLAYER_IS_IN_OTHER_ROOM);
                break;
            case (int)JoinRoomStatus.RJERROR_ROOM_NOT_FIND:
                tip = LanguageManager.GetText(LanguageKey.ROOM_NOT_EXIST);
                break;
            case (int)JoinRoomStatus.JRERROR_ENOUGHLV:
                tip = LanguageManager.GetText(LanguageKey.NEED_LV_ERROR);
                break;
            case (int)JoinRoomStatus.JRERROR_ROOM_STATE:
                // A room that is already fighting or matching gets its own message.
                tip = LanguageManager.GetText(LanguageKey.ROOM_STATE_BY_FIGHT_OR_MATCH);
                break;
        }

        // Any tip is queued before the notification is raised.
        if (tip != string.Empty)
        {
            InfoQueue.I.Enqueue(tip);
        }
        // EnterMatchingOK is raised for every result: it lifts the wait room's block on a mode
        // change, refused or not.
        ReceiveNotify.AddMessage((int)NetTeam.EI.EnterMatchingOK);
    }
}
