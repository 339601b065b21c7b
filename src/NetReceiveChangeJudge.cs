/*
 * Handles the reply to a judge change. Error 0 raises Event_ChangeJudgeSuccess. Codes 1 to 4 each
 * pick a localized message that is enqueued on InfoQueue. Any other code does nothing.
 */
using System;
using CS.Net;

public class NetReceiveChangeJudge
{
    public NetReceiveChangeJudge(NetPacket packet)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        Int32 size = mReceiveNetBitStream.ReadInt();
        Int32 mError = mReceiveNetBitStream.ReadInt();
        String mTipStr = string.Empty;
        switch (mError)
        {
            case 0:
                ReceiveNotify.AddMessage(ReceiveNotify.NetEvent.Event_ChangeJudgeSuccess);
                break;
            case 1:
                mTipStr = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case 2:
                mTipStr = LanguageManager.GetText(LanguageKey.WINQUALIFYING_PROXY_ERROR_3);
                break;
            case 3:
                mTipStr = LanguageManager.GetText(LanguageKey.NO_IN_ROOM);
                break;
            case 4:
                mTipStr = LanguageManager.GetText(LanguageKey.ROOM_ERROR_BY_PEOPLE_MAX);
                break;
        }
        // Only a code that set mTipStr is shown, so success and unlisted codes enqueue nothing.
        if (mTipStr != string.Empty)
        {
            InfoQueue.I.Enqueue(mTipStr);
        }
    }
}
