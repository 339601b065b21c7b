/*
 * Sends opcode 4117 with the local player id and vPlayerId, without any confirmation step.
 */
using CS.Net;
using UnityEngine;

public class NetSendDeleteOtherFromBlack
{
    public NetSendDeleteOtherFromBlack(int vPlayerId)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(4117);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(vPlayerId);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }

}
