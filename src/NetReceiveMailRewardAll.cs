/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8832, answering
 * NetGetMailRewardAll's 8831.
 */
using CS.Net;

/// <summary>
/// 全部领取道具
/// </summary>
public class NetReceiveMailRewardAll
{


    public NetReceiveMailRewardAll(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string start = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8832, start);            
    }


}
