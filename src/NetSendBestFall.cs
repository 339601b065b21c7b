/*
 * Sends opcode 7577 with the local player id followed by the given id, and no other fields.
 */
using CS.Net;
using UnityEngine;

public class NetSendBestFall
{
    public NetSendBestFall(int id)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7577);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);  
        pkg.WriteInt(id);  
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
