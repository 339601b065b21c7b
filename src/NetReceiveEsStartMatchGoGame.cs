/*
 * Reads one string from the packet and queues it through AddMsgSimple as id 14914, answering
 * NetSendEsStartMatchGoGame's 14913.
 */
using CS.Net;

/// <summary>
/// 打开副本
/// </summary>
public class NetReceiveEsStartMatchGoGame
{


    public NetReceiveEsStartMatchGoGame(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string info = message.ReadString();
        MsgSender.Instance.AddMsgSimple(14914, info);            
    }


}
