/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 6882, answering
 * NetSendStartGameTo's 6881.
 */
using CS.Net;

/// <summary>
/// 获得额外背包奖励详情
/// </summary>
public class NetReceiveStartGameTo
{


    public NetReceiveStartGameTo(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string update = message.ReadString();
        MsgSender.Instance.AddMsgSimple(6882, update);            
    }


}
