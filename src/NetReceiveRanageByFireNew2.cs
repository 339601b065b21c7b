/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8972, answering
 * NetSendRanageByFireNew2's 8971.
 */
using CS.Net;

/// <summary>
/// VIP时装商城
/// </summary>
public class NetReceiveRanageByFireNew2
{


    public NetReceiveRanageByFireNew2(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string plus = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8972, plus);            
    }


}
