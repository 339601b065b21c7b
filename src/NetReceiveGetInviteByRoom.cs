using UnityEngine;
using CS.Net;

/// <summary>
/// 收到房间邀请的返回信息
/// </summary>
public class NetReceiveGetInviteByRoom
{
    public NetReceiveGetInviteByRoom(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        // The packet body is not read. Receiving this message only closes the pending send state.
        NetSendToServer.Close();//之前发送的 组队邀请无返回结果 则无法兼容 房间邀请回复
    }
}
