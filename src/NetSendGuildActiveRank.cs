/*
 * Writes a player id and an index as ints, encodes the header after the body, and sends it through
 * PhotonTool.clinet.
 */
using CS.Net;
/// <summary>
/// 联盟等级
/// 客户端发送当前活动人数排名
/// </summary>
public class NetSendGuildActiveRank
{
    public NetSendGuildActiveRank(int playerId, int index)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3117);

        bitStream.WriteInt(playerId);
        bitStream.WriteInt(index);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
