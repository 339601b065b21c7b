/*
 * Sends a player id and the chosen icon id as two ints; the header is encoded only after both
 * writes.
 */
using CS.Net;
/// <summary>
/// 联盟修改图标
/// </summary>
public class NetSendGuildIcon
{
    public NetSendGuildIcon(int playerId, int iconId)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(3123);

        bitStream.WriteInt(playerId);
        bitStream.WriteInt(iconId);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
