/*
 * Sends opcode 7709 with the local player id and msgId, both written as ints.
 */
using CS.Net;
using ExitGames.Client.Photon;
using UnityEngine;

public class NetSendReadChat
{
    public NetSendReadChat(int msgId)

    {
		NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7709);	
        pkg.WriteInt(GameProData.Inst().player.me.playerID);	
        pkg.WriteInt(msgId);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }

}
