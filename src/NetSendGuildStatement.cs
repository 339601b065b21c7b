/*
 * Sends a player id and the new statement as a fixed-width field of 64, then encodes the header
 * and sends.
 */
using CS.Net;
/// <summary>
/// 联盟修改宣言
/// </summary>
public class NetSendGuildStatement
{
    public NetSendGuildStatement(int playerId, string value)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3121);

        bitStream.WriteInt(playerId);
        bitStream.WriteFixLengthString(value, 64);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
