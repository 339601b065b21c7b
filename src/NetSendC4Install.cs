/*
 * Sends opcode 7557 whose only field is the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendC4Install
{
    public NetSendC4Install()
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7557);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
