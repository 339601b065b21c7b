/// <summary>
/// Turns a received packet into the local player's qualifying data. The wrapper opens the stream
/// and reads the message id, then MsgQualifyingPlayerInfoData parses a QualifyingPersonData, stores
/// it on the local player and queues itself with MsgSender.
/// </summary>
public class NetReceiveQualifyingPlayerInfo
{
    #region
    public NetReceiveQualifyingPlayerInfo(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgQualifyingPlayerInfoData netenter = new MsgQualifyingPlayerInfoData(netStream, id);
    }
    #endregion
}

public class MsgQualifyingPlayerInfoData : MsgBase
{
    #region

    /// <summary>
    /// 勇士数据
    /// </summary>
    private QualifyingPersonData data;

    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgQualifyingPlayerInfoData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        data = new QualifyingPersonData();
        data.Parse(bs);

        // Assigned before AddMsg, so the player record already holds the new data when the message
        // is queued.
        GameProData.Inst().player.me.QualifyingPersonData = data;
       
        MsgSender.Instance.AddMsg(this);
    }

    #endregion
}
