/*
 * Sends the local player's id, a caller-given id and a slogan written with WriteString, unlike the
 * fixed-width strings the other guild senders use.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 发送联盟宣传口号
/// </summary>
public class NetSendGuildPropaganda
{
    public NetSendGuildPropaganda(int id, string value)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite(7701);

        bitStream.WriteInt(GameProData.Inst().player.me.playerID);
        bitStream.WriteInt(id);
        bitStream.WriteString(value);

        bitStream.EncodeHeader();
        PhotonTool.clinet.Send(bitStream);
    }
}
