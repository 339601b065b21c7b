/*
 * Sends a player id, a restriction kind and its value as three ints in that order, then encodes
 * the header and sends.
 */
using CS.Net;
/// <summary>
/// 联盟等级
/// 客户端发送修改联盟加入限制
/// </summary>
public class NetSendGuildJoinTrems
{
    public NetSendGuildJoinTrems(int playerId, int trems, int value)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3111);

        bitStream.WriteInt(playerId);
        bitStream.WriteInt(trems);
        bitStream.WriteInt(value);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
