/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 6884, answering
 * NetSendRaidReborns's 6883.
 */
using CS.Net;

/// <summary>
/// 兑换码
/// </summary>
public class NetReceiveRaidReborns
{


    public NetReceiveRaidReborns(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string api = message.ReadString();
        MsgSender.Instance.AddMsgSimple(6884, api);            
    }


}
