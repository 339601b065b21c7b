/*
 * Sends the personalized activity request as a header-only packet: BeginWrite with 7753, no body
 * fields, EncodeHeader, then PhotonTool.clinet.Send.
 */
using CS.Net;

/// <summary> 发送[请求个性化活动展示信息] </summary>
public class NetSendActivityData
{
    public NetSendActivityData(ReqActivityData msg)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(7753);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
/// <summary> 请求个性化活动展示信息</summary>
public class ReqActivityData
{

}
