/*
 * Sends opcode 11013 with an empty body; no player id is written.
 */
using CS.Net;
using UnityEngine;

public class NetSendClearPlayerQualifyingTaoPao
{
    public NetSendClearPlayerQualifyingTaoPao()
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(11013);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
