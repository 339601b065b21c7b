/*
 * Sends message 7469 with a 16-bit count and the first count ids of idList, and no player id. A
 * count above idList.Length throws before anything is sent.
 */
using System;
using CS.Net;

public class NetSendQTeamGetPlayerStart
{
    public NetSendQTeamGetPlayerStart(int count, int[] idList)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(7469);
        bs.WriteShort((Int16)count);
        for (int i = 0; i < count; i++)
        {
            bs.WriteInt(idList[i]);
        }
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
