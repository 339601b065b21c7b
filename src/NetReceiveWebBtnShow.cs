/*
 * Reads a return code, then stores the next int from the packet in GameProData.Inst().webBtnShow;
 * the read order must match the packet layout.
 */
using UnityEngine;
using System.Net.Sockets;
using CS.Net;





using Fighting;

public class NetReceiveWebBtnShow
{
    public NetReceiveWebBtnShow(NetPacket package)
	{
		NetBitStream stream = new NetBitStream();
		stream.BeginRead(package);
		
		int retcode = stream.ReadInt();
        GameProData.Inst().webBtnShow = stream.ReadInt();
    }
}
