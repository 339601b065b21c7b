/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8802, answering
 * NetSendBuyItemCo's 8801.
 */
using CS.Net;

/// <summary>
/// 额外购买
/// </summary>
public class NetReceiveBuyItemCo
{


    public NetReceiveBuyItemCo(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string cpu = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8802, cpu);            
    }


}
