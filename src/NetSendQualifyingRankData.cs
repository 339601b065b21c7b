/*
 * Requests rank data with an empty payload: only the message id is written before the header is
 * encoded.
 */
using CS.Net;

public class NetSendQualifyingRankData
{
    #region 构造函数

    public NetSendQualifyingRankData()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_QTEAM_RANK);
        
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }

    #endregion
}
