/*
 * Sends a request that carries only the local player's id, read from GameProData, with the header
 * encoded last.
 */
using CS.Net;
/// <summary>
/// 客户端发送修改联盟图标锁定状态 
/// </summary>
public class NetSendGuildIconLock
{
    public NetSendGuildIconLock()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3127);

        bitStream.WriteInt(GameProData.Inst().player.me.playerID);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
