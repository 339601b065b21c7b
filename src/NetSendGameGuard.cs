/*
 * Sends opcode 7025 with Environment.TickCount widened to a long, and no player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGameGuard
{
    public NetSendGameGuard()
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7025);	
        pkg.WriteLong(System.Environment.TickCount);			
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
