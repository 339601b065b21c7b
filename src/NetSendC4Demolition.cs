/*
 * Sends opcode 7559 whose only field is the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendC4Demolition
{
    public NetSendC4Demolition()
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7559);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
