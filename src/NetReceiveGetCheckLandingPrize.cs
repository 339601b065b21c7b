/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8882, answering
 * NetSendGetCheckLandingPrize's 8881.
 */
using CS.Net;

/// <summary>
/// 检测玩家是否可以领取登陆奖励
/// </summary>
public class NetReceiveGetCheckLandingPrize
{


    public NetReceiveGetCheckLandingPrize(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string language = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8882, language);            
    }


}
