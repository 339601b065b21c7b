/*
 * Sends opcode 7829 with an empty body, logging through the error channel first.
 */
using CS.Net;
using UnityEngine;
public class NetSendFileTag 
{
    public NetSendFileTag()
    
    {
        Debug.LogError("NetSendFileTag------");
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7829);
        pkg.EncodeHeader();
        
        PhotonTool.clinet.Send(pkg);
    }
}
