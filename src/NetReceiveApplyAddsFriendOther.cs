/*
 * Reads one string from the packet and queues it with MsgSender.Instance.AddMsgSimple as id 8892,
 * the reply to NetSendApplyAddsFriendOther's 8891.
 */
using CS.Net;

/// <summary>
/// 添加好友请求 返回
/// </summary>
public class NetReceiveApplyAddsFriendOther
{


    public NetReceiveApplyAddsFriendOther(NetPacket package)
    {
        NetBitStream message = new NetBitStream();
        message.BeginRead(package); 
        string player = message.ReadString();
        MsgSender.Instance.AddMsgSimple(8892, player);            
    }


}
