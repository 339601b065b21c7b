/*
 * Handles the server's reply to a cancel-start-game request by mapping its result code to
 * notifications. On success in group match mode the IsMatching flag is cleared. A recognized
 * failure stores its localized text in startGameError and raises CancelStartGameFail; otherwise
 * ChangeReadyResultBack is raised. A second, separate check then raises CancelStartGameSucc on
 * success, or queues a generic tip and raises CancelStartGame for any other code.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 客户端接收取消开始游戏
/// </summary>
public class NetReceiveCancelStartGame
{
    public NetReceiveCancelStartGame(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();
        int nsResult = bitStream.ReadInt();
        string tip = string.Empty;
        switch (nsResult)
        {
            case (int)ChangeReadyNetResult.CRSUCCEES:
                if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
                {
                    GameProData.Inst().IsMatching = false;
                }
                break;
            case (int)ChangeReadyNetResult.CRERROR_PARAM:
                tip = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case (int)ChangeReadyNetResult.CRERROR_NOT_MASTER:
                tip = LanguageManager.GetText(LanguageKey.NO_HOST_NO_START_GAME);
                break;
            case (int)ChangeReadyNetResult.CRERROR_NOT_IN_ROOM:
                tip = LanguageManager.GetText(LanguageKey.NO_IN_ROOM);
                break;
            case (int)ChangeReadyNetResult.CRERROR_PLAYER_NOT_CLOSE:
                {
                    tip = LanguageManager.GetText(LanguageKey.NO_READY_NO_CANCEL);
                }
                break;
        }

        // An unrecognized result code leaves tip empty and takes the ChangeReadyResultBack path
        // here, yet still falls into the non-success branch below.
        if (tip != string.Empty)
        {
            GameProData.Inst().startGameError = tip;
            ReceiveNotify.AddMessage((int)NetTeam.EI.CancelStartGameFail);
        }
        else
        {
            ReceiveNotify.AddMessage((int)NetTeam.EI.ChangeReadyResultBack);
        }


        if (nsResult == (int)ChangeReadyNetResult.CRSUCCEES)
        {
            ReceiveNotify.AddMessage((int)NetTeam.EI.CancelStartGameSucc);
        }
        else
        {
            // tip is reused for the generic text; startGameError already holds the specific
            // failure text set above.
            tip = LanguageManager.GetText(LanguageKey.NETRECEIVECANCELSTARTGAME_TIP);
            InfoQueue.I.Enqueue(tip);
            ReceiveNotify.AddMessage((int)NetTeam.EI.CancelStartGame);
        }
    }
}
