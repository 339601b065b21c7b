/*
 * Sends opcode 7871 with the local player id, then type, then num as three ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendGMMoney
{
    public NetSendGMMoney(int type, int num)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7871);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(type);

        pkg.WriteInt(num);
        pkg.EncodeHeader();

        PhotonTool.clinet.Send(pkg);
    }
}
