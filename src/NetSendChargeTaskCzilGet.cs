/*
 * Sends opcode 7515 with the local player id, then TaskId, then ItemId, all as ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendChargeTaskCzilGet
{
    public NetSendChargeTaskCzilGet(int TaskId,int ItemId)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7515);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);

        pkg.WriteInt(TaskId);
        pkg.WriteInt(ItemId);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
