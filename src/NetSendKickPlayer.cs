/*
 * Sends opcode 7885 with the local player id and vPlayerId, the player to kick.
 */
using CS.Net;
using UnityEngine;

public class NetSendKickPlayer
{
    public NetSendKickPlayer(int vPlayerId)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7885);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(vPlayerId);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
