/*
 * Reads a player id, an error code and an isdouble value from the reply packet, reacts to the
 * error code, then queues a GetReceiveActivityDailyMsg holding both values through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 领取月度签到奖励
/// </summary>
public class NetReceiveActivityDailyMsg {


    public NetReceiveActivityDailyMsg(NetPacket packet)
    {
        NetBitStream pPacket = new NetBitStream();
        pPacket.BeginRead(packet);
        int player_id = pPacket.ReadInt();
        int errorId = pPacket.ReadInt();
        int isdouble = pPacket.ReadInt();
        // Codes 0 and 1 only log, code 2 shows the MAIN_TIP_ACTIVITY_DAILY_READY tip, and any
        // other code does nothing here.
        switch (errorId)
        {
            case 0:
                Debug.Log("表示成功");
                break;
            case 1:
                Debug.Log("未知错误");
                break;
            case 2:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.MAIN_TIP_ACTIVITY_DAILY_READY) });
                break;
            default:
                break;
        }

        // Queued whatever the error code was, so listeners receive failures as well as successes.
        GetReceiveActivityDailyMsg msg = new GetReceiveActivityDailyMsg(errorId, isdouble);
    }
}

/// <summary>
/// 领取月度签到奖励信息
/// </summary>
public class GetReceiveActivityDailyMsg : MsgBase
{
    public int ErrorId;
    public int isdouble;
    public GetReceiveActivityDailyMsg(int errorId, int isdouble)
    {
        this.ErrorId = errorId;
        this.isdouble = isdouble;
        msgType = (int)NetReceiveMessageID.GET_RECEIVER_ACTIVITY_DAILY;
        MsgSender.Instance.AddMsg(this);
    }
}
