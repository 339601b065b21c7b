/*
 * Sends opcode 7105 with the local player id and the candidate name in a 32-length fixed field,
 * logging the request time.
 */
using UnityEngine;

using CS.Net;

public class NetSendCheckNameIsOk
{
    public NetSendCheckNameIsOk(string vName)
    {
        Debug.Log(Time.time + " 请求 检查角色名  ");
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7105);

        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteFixLengthString(vName, 32);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
