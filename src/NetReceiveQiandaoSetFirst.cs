/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8824, answering
 * NetSendQiandaoSetFirst's 8823.
 */
using CS.Net;

/// <summary>
/// 一键匹配在线组队
/// </summary>
public class NetReceiveQiandaoSetFirst
{


    public NetReceiveQiandaoSetFirst(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string match = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8824, match);            
    }


}
