/*
 * Handles the result of this client's own create-room request. Success raises CreateRoomSuccee at
 * once and sets no tip. Each listed failure code picks a localized message that is pushed to the
 * info queue. An unrecognized code produces neither a notification nor a tip, so the caller gets
 * no feedback in that case.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 客户端接收创建房间的结果(本玩家)
/// </summary>
public class NetReceiveCreateRoom
{
    public NetReceiveCreateRoom(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();
        // The result arrives as a full int and is compared against the CreateRoomState values cast
        // to int.
        int tempState = bitStream.ReadInt();
        string tipMsg = string.Empty;
        switch (tempState)
        {
            case (int)CreateRoomState.CRSSUCCEED:
                {
                    ReceiveNotify.AddMessage((int)NetTeam.EI.CreateRoomSuccee);
                }
                break;
            case (int)CreateRoomState.CRSERROR_PARAM:
                {
                    // A parameter error reuses the general unknown-error text key that the other
                    // room handlers also use.
                    tipMsg = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                }
                break;

            case (int)CreateRoomState.CRSERROR_ROOMFULL:
                {
                    tipMsg = LanguageManager.GetText(LanguageKey.ROOM_IS_FULL_NO_CREATE);
                }
                break;
            case (int)CreateRoomState.CRSERROR_PLAYERINOTHERROOM:
                {
                    tipMsg = LanguageManager.GetText(LanguageKey.PLAYER_IS_IN_OTHER_ROOM);
                }
                break;
            case (int)CreateRoomState.CRSERROR_CHANNELILLEGAL:
                {
                    tipMsg = LanguageManager.GetText(LanguageKey.CHANEL_IS_NOT_EXIST);
                }
                break;
            case (int)CreateRoomState.CRSERROR_MAXNUMERROR:
                {
                    tipMsg = LanguageManager.GetText(LanguageKey.MAX_NUM_ERROR);
                }
                break;
            case (int)CreateRoomState.CRSERROR_NOTENOUGHLV:
                {
                    tipMsg = LanguageManager.GetText(LanguageKey.NEED_LV_ERROR);
                }
                break;
        }

        // Only the failure cases fill tipMsg, so success never queues a message.
        if(tipMsg!=string.Empty)
        {
            InfoQueue.I.Enqueue(tipMsg);
        }
    }
}
