/*
 * Sends the PVE completion notice. A stream begun with 7575 takes the local player's id and the
 * mode id. Its header is encoded after those writes, and it is then sent through
 * PhotonTool.clinet.
 */
using CS.Net;
using UnityEngine;


/// <summary>
/// pve完成ej场景信息
/// </summary>
public class NetSendPveComplete
{

    public NetSendPveComplete(int modeId) {
        NetBitStream zBitStream = new NetBitStream();
        zBitStream.BeginWrite(7575);
        zBitStream.WriteInt(GameProData.Inst().player.me.playerID);
        zBitStream.WriteInt(modeId);
        zBitStream.EncodeHeader();
        PhotonTool.clinet.Send(zBitStream, 0);
    }



}
