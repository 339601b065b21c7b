/*
 * Sends opcode 7887 with a leading 0 and banId, logging banId through the error channel first.
 */
using CS.Net;
using UnityEngine;

public class NetSendJudgetToBanAccount
{
    public NetSendJudgetToBanAccount(int banId)
    {
        Debug.LogError("NetSendJudgetToBanAccount:" + banId);
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7887);
        pkg.WriteInt(0);
        pkg.WriteInt(banId);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }

}
