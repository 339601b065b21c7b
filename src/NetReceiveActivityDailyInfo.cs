/*
 * Reads daily sign-in values from a packet into GameStaticData, passing both sign-in integers
 * through RobotMath.GetSignInVerify first.
 */
using CS.Net;

public class NetReceiveActivityDailyInfo {

    /// <summary>
    /// Field initializers run before the constructor body, so this MsgDailySign is queued on
    /// MsgSender before the packet's values reach GameStaticData.
    /// </summary>
    MsgDailySign msg = new MsgDailySign();

    public NetReceiveActivityDailyInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        int dataId = bs.ReadInt();

        int yearMonth = bs.ReadInt();
        GameStaticData.YearMonth = yearMonth;

        int signIn = bs.ReadInt();
        GameStaticData.DailySign = RobotMath.GetSignInVerify(signIn);

        int vipsignIn = bs.ReadInt();
        GameStaticData.DailyVipSign = RobotMath.GetSignInVerify(vipsignIn);

        int playerVip= bs.ReadInt();
        GameStaticData.DailyFlag = playerVip;
    }
}


public class MsgDailySign : MsgBase
{
    public MsgDailySign()
    {
        msgType = (int)NetReceiveMessageID.RECEIVER_ACTIVITY_DAILY_INFO;
        MsgSender.Instance.AddMsg(this);
    }
}
