/*
 * Sends the two guild lookup requests: a recommendation request carrying only the player id, and a
 * search request carrying the player id and a name.
 */
using CS.Net;
/// <summary>
/// 联盟(推荐)
/// 客户端发送推荐联盟号
/// </summary>
public class NetSendGuildRecommend
{
    public NetSendGuildRecommend(int playerId)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3115);
        bitStream.WriteInt(playerId);
        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
/// <summary>
/// 联盟(搜索）
/// 客户端发送搜索联盟名
/// </summary>
public class NetSendGuildSearch
{
    public NetSendGuildSearch(int playerId, string name)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3113);

        bitStream.WriteInt(playerId);
        // The name goes out as a fixed-width field of 32 rather than with a length prefix.
        bitStream.WriteFixLengthString(name, 32);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
