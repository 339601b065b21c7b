/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 8962, answering
 * NetSendGunsGroupData's 8961.
 */
using CS.Net;

/// <summary>
/// 枪皮使用
/// </summary>
public class NetReceiveGunsGroupData
{


    public NetReceiveGunsGroupData(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string android = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8962, android);            
    }


}
