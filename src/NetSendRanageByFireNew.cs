/*
 * Builds message 7441 from two ints, encodes its header once the body is written, and sends it
 * through PhotonTool.clinet.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 请求用卡牌ID领取任务记录.cs
/// </summary>
public class NetSendRanageByFireNew {
    public NetSendRanageByFireNew(int vId, int vCount)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite(7441);
        //角色编号
        bs.WriteInt(vId);
        bs.WriteInt(vCount);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);

    
    }
}
