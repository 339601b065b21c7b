/*
 * Sends opcode 6161 carrying only the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendChangeJudge
{
    public NetSendChangeJudge()
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(6161);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
