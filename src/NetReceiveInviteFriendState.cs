/*
 * Maps the server's invite result code to a localized message and pushes it to the info queue.
 * Success and unrecognized codes leave the message empty, so nothing is shown and no notification
 * is raised. Several failure cases reuse text keys shared with the other room handlers.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 组队邀请确认后推送的状态回复..外加邀请者的错误处理
/// </summary>
public class NetReceiveInviteFriendState
{
    public NetReceiveInviteFriendState(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        // Read only to reach the result code that follows.
        int nsPlayerId = bitStream.ReadInt();//0
        int nsResult = bitStream.ReadInt();
        string tip = string.Empty;
        switch (nsResult)
        {
            case (int)RoomInviteResult.RIRSUCCESS:

                break;
            case (int)RoomInviteResult.RIRERROR_PARAM:
                tip = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case (int)RoomInviteResult.RIRERROR_NOT_NOT_IN_ROOM:
                tip = LanguageManager.GetText(LanguageKey.NO_IN_ROOM);
                break;
            case (int)RoomInviteResult.RIRERROR_NO_PLAYER:
                tip = LanguageManager.GetText(LanguageKey.INVITE_PLAYER_NOT_EXIST);
                break;
            // The level and in-another-room failures use the same keys as the create-room and
            // join-room handlers, so changing that text changes it everywhere.
            case (int)RoomInviteResult.RIRERROR_NOT_ENOUGHLV:
                tip = LanguageManager.GetText(LanguageKey.NEED_LV_ERROR);
                break;
            case (int)RoomInviteResult.RIRERROR_PLAYER_IN_ROOM:
                tip = LanguageManager.GetText(LanguageKey.PLAYER_IS_IN_OTHER_ROOM);
                break;
            case (int)RoomInviteResult.RIRERROR_PLATER_IN_FIGHT:
                // The in-fight case has its own key, separate from the in-room case above.
                tip = LanguageManager.GetText(LanguageKey.INVITE_PLAYER_IN_FIGHT);
                break;
        }

        // Only failures reach the info queue; a successful invite gets no client-side message
        // here.
        if (tip != string.Empty)
        {
            InfoQueue.I.Enqueue(tip);
        }
    }
}
