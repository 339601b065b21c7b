/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8812, answering
 * NetSendGetTaskScore's 8811.
 */
using CS.Net;

/// <summary>
/// 通过BOSS获得奖励
/// </summary>
public class NetReceiveGetTaskScore
{


    public NetReceiveGetTaskScore(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string log = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8812, log);            
    }


}
