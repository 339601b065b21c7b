/*
 * Reads four red packet counters after a leading int and stores them on the player as the maximum,
 * saved, received and current counts, logging each value.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveRedPacket {

    public NetReceiveRedPacket(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);
        // The leading int is read only to advance the stream; it is not stored.
        int MrRedpackReq=bs.ReadInt();  
       GameProData.Inst().player.me.RedPacketMaxNum=bs.ReadInt();
       GameProData.Inst().player.me.RedPacketSaveNum=bs.ReadInt();
       GameProData.Inst().player.me.RedPacketGetNum=bs.ReadInt();
       GameProData.Inst().player.me.RedPacketCurNum=bs.ReadInt();
        Debug.LogError("RedPacketMaxNum------------" + GameProData.Inst().player.me.RedPacketMaxNum);
        Debug.LogError("RedPacketSaveNum------------" + GameProData.Inst().player.me.RedPacketSaveNum);
        Debug.LogError("RedPacketGetNum------------" + GameProData.Inst().player.me.RedPacketGetNum);
        Debug.LogError("RedPacketCurNum------------" + GameProData.Inst().player.me.RedPacketCurNum);
    }
    

}
