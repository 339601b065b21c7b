/*
 * Cancels personal matching; the only payload is the local player id.
 */
using CS.Net;

public class NetSendQualifyingCancleMatch
{
    #region
    public NetSendQualifyingCancleMatch()
    {
        NetBitStream netStream = new NetBitStream();
        netStream.BeginWrite((int)MsgID.C_S_CANCEL_PQMATCH);

        netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.EncodeHeader();
        PhotonTool.clinet.Send(netStream, 0);
    }
    #endregion
}
