/*
 * Sends a player id and an int join-permission value, encoding the header after the body and
 * before sending.
 */
using CS.Net;
/// <summary>
/// 联盟等级
/// 客户端发送修改联盟接入权限
/// </summary>
public class NetSendGuildJoinAble
{
    public NetSendGuildJoinAble(int playerId, int able)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3125);

        bitStream.WriteInt(playerId);
        bitStream.WriteInt(able);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
